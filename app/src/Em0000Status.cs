/*
 * Status for Em0000 enemies. Idle and walk also read true when the Em0000ActionController says so.
 * That controller is fetched in doAwake after the base components; otherwise EnemyStatus falls
 * back to the animator.
 */
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em0000/")]
    public class Em0000Status : EnemyStatus, IEm0000Status
    {
        Em0000ActionController Em0000Action = null;
        protected override bool IsIdleFromDerived { get { return Em0000Action.isIdle; } }

        public override bool IsMove { get { return (IsMoveWalk || IsMoveRun); } }
        protected override bool IsMoveWalkFromDerived { get { return Em0000Action.isWalk; } }

        protected override void doAwake()
        {
            base.doAwake();

            Em0000Action = GameObject.getComponent<Em0000ActionController>();
        }
    }
}
