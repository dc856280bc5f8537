/*
 * Base for Em8940 goals that snapshots the think context's target when the goal activates.
 * Subclasses can then compare that snapshot with the live Context.Target.
 */
using app.AI;
using app.Em8940;
using app.Em8940.Goal;
using via;
using via.attribute;

namespace app.Em8940.Goal
{
    public abstract class Base : app.AI.AIGoal<Em8940Think>
    {
        /// <summary>
        /// Snapshot of Context.Target taken in activateOwn; it is null until the goal first
        /// activates.
        /// </summary>
        private GameObject Target;

        protected GameObject target
        {
            get { return this.Target; }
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

        /// <summary>
        /// ターゲットを所持しているかを返します。
        /// </summary>
        protected bool hasTarget()
        {
            // Reads the live context, not the cached snapshot.
            return Context.Target != null;
        }

        /// <summary>
        /// ターゲットが変わったかどうかを返します。
        /// </summary>
        protected bool isChangeTarget()
        {
            // Compares by reference. Before activateOwn the snapshot is null, so any non-null
            // Context.Target counts as a change.
            return this.Target != Context.Target;
        }
    }
}
