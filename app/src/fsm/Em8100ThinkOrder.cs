/*
 * Specializes the generic EnemyThinkOrder base with Em8100ThinkOrderSet as its order set type,
 * reporting EnemyID.Em8100 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8100;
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
    [DisplayName("NpcThink.Em8100ThinkOrder")]
    public class Em8100ThinkOrder : EnemyThinkOrder<Em8100ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8100; } }
    }
}
