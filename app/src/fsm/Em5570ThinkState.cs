/*
 * Specializes the generic EnemyThinkState base with Em5570ThinkStateSet and Em5570ThinkAppearSet
 * as its set types, reporting EnemyID.Em5570 through the enemyID override.
 */
using app;
using app.AI;
using app.Em5570;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC5570の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em5570ThinkState")]
    public class Em5570ThinkState : EnemyThinkState<Em5570ThinkStateSet, Em5570ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em5570; } }
    }
}
