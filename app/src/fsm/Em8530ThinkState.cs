/*
 * Specializes the generic EnemyThinkState base with Em8530ThinkStateSet and Em8530ThinkAppearSet
 * as its set types, reporting EnemyID.Em8530 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8530;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8530の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8530ThinkState")]
    public class Em8530ThinkState : EnemyThinkState<Em8530ThinkStateSet, Em8530ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8530; } }
    }
}
