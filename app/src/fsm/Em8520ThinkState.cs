/*
 * Specializes the generic EnemyThinkState base with Em8520ThinkStateSet and Em8520ThinkAppearSet
 * as its set types, reporting EnemyID.Em8520 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8520;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8520の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8520ThinkState")]
    public class Em8520ThinkState : EnemyThinkState<Em8520ThinkStateSet, Em8520ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8520; } }
    }
}
