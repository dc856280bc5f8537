/*
 * Specializes the generic EnemyThinkState base with Em5400ThinkStateSet and Em5400ThinkAppearSet
 * as its set types, reporting EnemyID.Em5400 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5400;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5400の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5400ThinkState")]
    public class Em5400ThinkState : EnemyThinkState<Em5400ThinkStateSet, Em5400ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5400; } }
    }
}
