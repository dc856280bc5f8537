/*
 * Specializes the generic EnemyThinkState base with Em8900ThinkStateSet and Em8900ThinkAppearSet
 * as its set types, reporting EnemyID.Em8900 through the enemyID override.
 */
using app;
using app.AI;
using app.Em8900;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8900の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8900ThinkState")]
    public class Em8900ThinkState : EnemyThinkState<Em8900ThinkStateSet, Em8900ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8900; } }
    }
}
