/*
 * Abstract base for Em8950 AI goals that copies the think context's current target when the goal
 * activates. Subclasses can then test whether any target exists, and whether the context has
 * switched to a different object since activation; a target that has become null also counts as a
 * change.
 */
using app.AI;
using static app.AI.GoalArbitrator;

namespace app.Em8950.Goal
{
	/// <summary>
	/// Em8950基底ゴール
	/// </summary>
	public abstract class Base : AIGoal<Em8950Think>
	{
        private via.GameObject Target;

        protected via.GameObject target
        {
            get
            {
                return Target;
            }
        }

        protected override void doSetup()
        {
            base.doSetup();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            this.Target = Context.Target;
        }

        protected bool hasTarget()
        {
            return this.Context.Target != null;
        }

        protected bool isChangeTarget()
        {
            return this.Target != this.Context.Target;
        }
    }
}
