/*
 * Common base for Em8540 goals. Setup caches the action controller and status from the thinking
 * object's game object. Each activation takes a snapshot of the think component's current target,
 * so subclasses can read it through target and compare it with the live one.
 */
using via;
using app.AI;
using static app.AI.Evaluator;
using app;
using app.Em8540;
using app.Em8540.Action;

namespace app.Em8540.Goal
{
    public abstract class Base : app.AI.AIGoal<Em8540Think>
    {   
        protected via.GameObject target
        {
            get { return Target; }
        }

        protected override void doSetup()
        {
            base.doSetup();

            MyAction = Context.GameObject.getComponent<Em8540ActionController>();
            MyStatus = Context.GameObject.getCharacterStatus<Em8540Status>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The snapshot is refreshed on every activation, so isChangeTarget compares against
            // the target as it was when this goal last started.
            Target = Context.Target;
        }

        protected bool hasTarget()
        {
            return Context.Target != null ? true : false;
        }

        protected bool isChangeTarget()
        {
            // True once Context.Target no longer equals the snapshot stored in activateOwn.
            return Target != Context.Target ? true : false;
        }

        private via.GameObject Target;
        protected Em8540ActionController MyAction;
        protected Em8540Status MyStatus;
    }
}
