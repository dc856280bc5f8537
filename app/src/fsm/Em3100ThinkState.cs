/*
 * Specializes the generic EnemyThinkState base with Em3100ThinkStateSet and Em3100ThinkAppearSet
 * as its set types, and reports EnemyID.Em3100 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.Em3100;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC3100の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em3100ThinkState")]
    public class Em3100ThinkState : EnemyThinkState<Em3100ThinkStateSet, Em3100ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em3100; } }
    }
}
