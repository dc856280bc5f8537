/*
 * Specializes the generic EnemyThinkOrder base with Em8500ThinkOrderSet as its order set type,
 * reporting EnemyID.Em8500 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8500;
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
    [DisplayName("NpcThink.Em8500ThinkOrder")]
    public class Em8500ThinkOrder : EnemyThinkOrder<Em8500ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8500; } }
    }
}
