/*
 * Binds the shared EnemyThinkAction request-and-wait logic to one enemy kind by overriding enemyID
 * to return EnemyID.Em2000.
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
    /// EnemyNPC2000の行動決定
    /// </summary>
    [DisplayName("NpcAction.Em2000Action")]
    public class Em2000ThinkAction : EnemyThinkAction
    {
        protected override EnemyID enemyID { get { return EnemyID.Em2000; } }
    }
}
