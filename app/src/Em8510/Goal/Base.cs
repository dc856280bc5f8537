/*
 * Common base for Em8510 goals. Setup caches the action controller and status from the owning
 * object. Each activation snapshots the think's current target, so isChangeTarget reports whether
 * the live target has moved away from that snapshot.
 */
using app.AI;
using via;
using System.Runtime.CompilerServices;

namespace app.Em8510.Goal
{
    public abstract class Base : AIGoal<Em8510Think>
    {
        GameObject Target;
        protected Em8510ActionController MyAction;
        protected Em8510Status MyStatus;

        protected Base() { }

        protected override void doSetup()
        {
            base.doSetup();

            MyAction = Context.GameObject.getComponent<Em8510ActionController>();
            MyStatus = Context.GameObject.getCharacterStatus<Em8510Status>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The snapshot is retaken on every activation, so target is whatever the think held
            // when this goal last started.
            Target = Context.Target;
        }

        protected bool hasTarget()
        {
            return Context.Target != null;
        }

        protected bool isChangeTarget()
        {
            return Target != Context.Target;
        }

        protected GameObject target { get { return Target; } }
    }
}
