/*
 * Base for this enemy's AI goals. It caches the action controller, status and order components at
 * setup, and copies the think context's target each time a goal activates.
 */
using app.AI;

namespace app.Em8500.Goal
{
    public abstract partial class Base : AIGoal<Em8500Think, Em8500Memory>
    {
        protected Em8500Status MyStatus;
        protected Em8500Order MyOrder;
        protected Em8500ActionController MyAction;

        protected override void doSetup()
        {
            base.doSetup();

            MyAction = Context.GameObject.getComponent<Em8500ActionController>();
            MyStatus = Context.GameObject.getComponent<Em8500Status>();
            MyOrder = Context.GameObject.getComponent<Em8500Order>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            Target = Context.Target;
        }
    }
}
