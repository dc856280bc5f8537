/*
 * Common base for Em8900 goals. Setup caches the status and order components. Each activation
 * takes a snapshot of the think target and the player order interface found on it, for subclasses
 * to use.
 */
using via;
using app.AI;
using static app.AI.Evaluator;
using app;
using app.Em8900;
using app.Em8900.Action;

namespace app.Em8900.Goal
{
    public abstract class Base : app.AI.AIGoal<Em8900Think>
    {   
        protected via.GameObject target
        {
            get { return Target; }
        }

        protected override void doSetup()
        {
            base.doSetup();

            MyStatus = Context.GameObject.getComponent<Em8900Status>();
            MyOrder = Context.GameObject.getComponent<Em8900Order>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            Target = Context.Target;
            // Target is dereferenced here, so activation needs a non-null target; PlayerOrder
            // itself may be null, and subclasses check it before use.
            PlayerOrder = Target.getCharacterOrder<IPlayerOrder>();
        }

        protected bool hasTarget()
        {
            return Context.Target != null ? true : false;
        }

        protected bool isChangeTarget()
        {
            return Target != Context.Target ? true : false;
        }

        private via.GameObject Target;
        protected Em8900Status MyStatus;
        protected Em8900Order MyOrder;
        /// <summary>
        /// Player order of the target captured at activation; MoveFlow uses it to drive camera
        /// shake.
        /// </summary>
        protected IPlayerOrder PlayerOrder;
    }
}
