/*
 * When the player is struck, runs the base handling, then starts the action controller's
 * attack-hit timer and makes the damaged object the order's target.
 */
using via;
using via.physics;
using via.motion;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5570/")]
    public class Em5570StrikeController : EnemyStrikeController
    {
        Em5570ActionController MyAction;
        Em5570Order MyOrder;

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em5570ActionController>();
            MyOrder = GameObject.getComponent<Em5570Order>();
        }

        protected override void doStrikePlayer(StrikeRecord record)
        {
            base.doStrikePlayer(record);
            // Status.IsAttackHit reads the same action controller, and the Attack goal's
            // precondition checks that flag.
            MyAction.setAttackHitTimer();
            MyOrder.setTarget(record.DamageObject);
        }

        protected override bool isForbitToGrapple()
        {
            return base.isForbitToGrapple() || true;
        }
    }
}
