/*
 * Specializes the generic EnemyThinkOrder base with Em3100ThinkOrderSet as its order set type and
 * reports EnemyID.Em3100 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.Em3100;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC3100の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em3100ThinkOrder")]
    public class Em3100ThinkOrder : EnemyThinkOrder<Em3100ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em3100; } }
    }
}
