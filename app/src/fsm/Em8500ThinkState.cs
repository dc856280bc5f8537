/*
 * Specializes the generic EnemyThinkState base with Em8500ThinkStateSet and Em8500ThinkAppearSet
 * as its set types, reporting EnemyID.Em8500 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8500;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8500の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8500ThinkState")]
    public class Em8500ThinkState : EnemyThinkState<Em8500ThinkStateSet, Em8500ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8500; } }
    }
}
