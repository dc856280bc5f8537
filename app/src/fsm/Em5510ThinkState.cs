/*
 * Specializes the generic EnemyThinkState base with Em5510ThinkStateSet and Em5510ThinkAppearSet
 * as its set types, reporting EnemyID.Em5510 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5510;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5510の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5510ThinkState")]
    public class Em5510ThinkState : EnemyThinkState<Em5510ThinkStateSet, Em5510ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5510; } }
    }
}
