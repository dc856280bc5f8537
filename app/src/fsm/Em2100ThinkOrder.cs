/*
 * Specializes the generic EnemyThinkOrder base with Em2100ThinkOrderSet as its order set type and
 * supplies a fixed enemy kind through the enemyID override.
 */
using app;
using app.AI;
using app.Em2100;
using app.Em3000;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC2100の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em2100ThinkOrder")]
    public class Em2100ThinkOrder : EnemyThinkOrder<Em2100ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em2000; } }
    }
}
