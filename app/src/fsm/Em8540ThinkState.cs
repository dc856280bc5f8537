/*
 * Specializes the generic EnemyThinkState base with Em8540ThinkStateSet and Em8540ThinkAppearSet
 * as its set types, reporting EnemyID.Em8540 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8540;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8540の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8540ThinkState")]
    public class Em8540ThinkState : EnemyThinkState<Em8540ThinkStateSet, Em8540ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8540; } }
    }
}
