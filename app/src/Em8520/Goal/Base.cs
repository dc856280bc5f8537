/*
 * Common base for Em8520 goals. Setup caches the action controller and status. Each activation
 * snapshots the think's target, so isChangeTarget reports whether the live target differs from
 * that snapshot.
 */
using app.AI;
using via;
using System.Runtime.CompilerServices;

namespace app.Em8520.Goal
{
    public abstract class Base : AIGoal<Em8520Think>
    {
        GameObject Target;
        protected Em8520ActionController MyAction;
        protected Em8520Status MyStatus;

        protected Base() { }

        protected override void doSetup()
        {
            base.doSetup();

            MyAction = Context.GameObject.getComponent<Em8520ActionController>();
            MyStatus = Context.GameObject.getCharacterStatus<Em8520Status>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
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
