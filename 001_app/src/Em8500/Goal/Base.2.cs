using app.AI;
using via;
using System.Runtime.CompilerServices;

namespace app.Em8500.Goal
{
    /// <summary>
    /// Base for Em8500 goals. Resolves the action controller and status at setup.
    /// </summary>
    public abstract class Base : AIGoal<Em8500Think>
    {
        GameObject Target;
        protected Em8500ActionController MyAction;
        protected Em8500Status MyStatus;

        public Base() { }

        protected override void doSetup()
        {
            base.doSetup();

            MyAction = Context.GameObject.getComponent<Em8500ActionController>();
            MyStatus = Context.GameObject.getCharacterStatus<Em8500Status>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The target is captured at activation, so isChangeTarget reports when the think has
            // switched target since then.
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
