using via;

namespace app.Em5510.Action
{
	/// <summary>
	/// Base of the Em5510 actions: the nest's action controller, looked up once at
	/// setup.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em5510ActionController MyAction { get; private set; }

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyAction = owner.getComponent<Em5510ActionController>();
		}
	}
}
