/*
 * Specializes the generic EnemyThinkState base with Em5520ThinkStateSet and Em5520ThinkAppearSet
 * as its set types, reporting EnemyID.Em5520 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5520;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5520の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5520ThinkState")]
    public class Em5520ThinkState : EnemyThinkState<Em5520ThinkStateSet, Em5520ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5520; } }
    }
}
