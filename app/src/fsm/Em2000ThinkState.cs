/*
 * Specializes the generic EnemyThinkState base with Em2000ThinkStateSet and Em2000ThinkAppearSet
 * as its set types, reporting EnemyID.Em2000 through the enemyID override.
 */
using app;
using app.AI;
using app.fsm;
using app.Em2000;
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPC2000の思考命令のセット
    /// </summary>
    [DisplayName("NpcThink.Em2000ThinkState")]
    public class Em2000ThinkState : EnemyThinkState<Em2000ThinkStateSet, Em2000ThinkAppearSet>
    {
        protected override EnemyID enemyID { get { return EnemyID.Em2000; } }
    }
}
