/*
 * Binds the shared EnemyThinkAction request-and-wait logic to one enemy kind by overriding enemyID
 * to return EnemyID.Em3300.
 */
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;
using app.AI;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC3300の行動決定
    /// </summary>
    [DisplayName("NpcAction.Em3300Action")]
    public class Em3300ThinkAction : EnemyThinkAction
    {
        protected override EnemyID enemyID { get { return EnemyID.Em3300; } }
    }
}
