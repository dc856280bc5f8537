/*
 * Abstract base for Em3700 AI goals. It stores Context.Target when the goal activates, so
 * subclasses can check whether a target exists and whether it has changed since activation.
 */
namespace app.Em3700.Goal
{
	public abstract class Base : app.AI.AIGoal<Em3700Think>
	{
		private via.GameObject Target;

		protected via.GameObject target
		{
			get { return Target; }
		}

		protected override void doSetup()
		{
			base.doSetup();
		}	// doSetup()

		protected override void activateOwn()
		{
			base.activateOwn();
			Target = Context.Target;
		}	// activateOwn()

		protected bool hasTarget()
		{
			return Context.Target != null;
		}	// hasTarget()

		protected bool isChangeTarget()
		{
			return Target != Context.Target;
		}	// isChangeTarget()
	}
}
