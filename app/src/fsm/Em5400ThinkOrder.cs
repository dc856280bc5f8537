/*
 * Specializes the generic EnemyThinkOrder base with Em5400ThinkOrderSet as its order set type,
 * reporting EnemyID.Em5400 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5400;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5400の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5400ThinkOrder")]
    public class Em5400ThinkOrder : EnemyThinkOrder<Em5400ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5400; } }
    }
}
