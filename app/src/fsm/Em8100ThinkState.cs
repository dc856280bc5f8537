/*
 * Specializes the generic EnemyThinkState base with Em8100ThinkStateSet and Em8100ThinkAppearSet
 * as its set types, reporting EnemyID.Em8100 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8100;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8100の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8100ThinkState")]
    public class Em8100ThinkState : EnemyThinkState<Em8100ThinkStateSet, Em8100ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8100; } }
    }
}
