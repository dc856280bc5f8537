/*
 * Specializes the generic EnemyThinkOrder base with Em8000ThinkOrderSet as its order set type and
 * reports EnemyID.Em8000 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.Em8000;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8000の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8000ThinkOrder")]
    public class Em8000ThinkOrder : EnemyThinkOrder<Em8000ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8000; } }
    }
}
