/*
 * Specializes the generic EnemyThinkState base with Em8510ThinkStateSet and Em8510ThinkAppearSet
 * as its set types, reporting EnemyID.Em8510 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8510;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8510の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8510ThinkState")]
    public class Em8510ThinkState : EnemyThinkState<Em8510ThinkStateSet, Em8510ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8510; } }
    }
}
