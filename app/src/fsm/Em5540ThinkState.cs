/*
 * Specializes the generic EnemyThinkState base with Em5540ThinkStateSet and Em5540ThinkAppearSet
 * as its set types, reporting EnemyID.Em5540 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5540;
using app.fsm;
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
    [DisplayName("NpcThink.Em5540ThinkState")]
    public class Em5540ThinkState : EnemyThinkState<Em5540ThinkStateSet, Em5540ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5540; } }
    }
}
