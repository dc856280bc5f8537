/*
 * Specializes the generic EnemyThinkState base with Em3000ThinkStateSet and Em3000ThinkAppearSet
 * as its set types, reporting EnemyID.Em3000 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC3000の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em3000ThinkState")]
    public class Em3000ThinkState : EnemyThinkState<Em3000ThinkStateSet, Em3000ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em3000; } }
    }
}
