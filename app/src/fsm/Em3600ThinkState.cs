/*
 * Specializes the generic EnemyThinkState base with Em3600ThinkStateSet and Em3600ThinkAppearSet
 * as its set types, and reports EnemyID.Em3600 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.Em3600;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC3600の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em3600ThinkState")]
    public class Em3600ThinkState : EnemyThinkState<Em3600ThinkStateSet, Em3600ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em3600; } }
    }
}
