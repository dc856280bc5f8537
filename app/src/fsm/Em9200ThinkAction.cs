/*
 * Binds the shared EnemyThinkAction request-and-wait logic to one enemy kind by overriding enemyID
 * to return EnemyID.Em9200.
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
    /// EnemyNPC9200の行動決定
    /// </summary>
    [DisplayName("NpcAction.Em9200Action")]
    public class Em9200ThinkAction : EnemyThinkAction
    {
        protected override EnemyID enemyID { get { return EnemyID.Em9200; } }
    }
}
