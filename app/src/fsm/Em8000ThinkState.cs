/*
 * Specializes the generic EnemyThinkState base with Em8000ThinkStateSet and Em8000ThinkAppearSet
 * as its set types, and reports EnemyID.Em8000 through the enemyID override.
 */
using app;
using app.AI;
using app.Em3000;
using app.Em8000;
using app.fsm;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC8000の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em8000ThinkState")]
    public class Em8000ThinkState : EnemyThinkState<Em8000ThinkStateSet, Em8000ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em8000; } }
    }
}
