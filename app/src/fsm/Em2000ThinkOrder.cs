/*
 * Specializes the generic EnemyThinkOrder base with Em2000ThinkOrderSet as its order set type and
 * reports EnemyID.Em2000 through the enemyID override.
 */
using app;
using app.AI;
using app.Em2000;
using app.Em3000;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC2000の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em2000ThinkOrder")]
    public class Em2000ThinkOrder : EnemyThinkOrder<Em2000ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em2000; } }
    }
}
