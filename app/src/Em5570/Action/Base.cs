using via;

namespace app.Em5570.Action
{
	/// <summary>
	/// Base of the Em5570 actions: the swarm's think and status, looked up once
	/// at setup.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em5570Think MyThink { get; private set; }
		protected IEm5570Status MyStatus { get; private set; }

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em5570Think>();
			MyStatus = Util.getInterface<IEm5570Status>(owner);
		}
	}
}
