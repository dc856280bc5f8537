/*
 * Specializes the generic EnemyThinkOrder base with Em5540ThinkOrderSet as its order set type,
 * reporting EnemyID.Em5540 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5540;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5540の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5540ThinkOrder")]
    public class Em5540ThinkOrder : EnemyThinkOrder<Em5540ThinkOrderSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5540; } }
    }
}
