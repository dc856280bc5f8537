using via;

namespace app.Em8550.Action
{
	/// <summary>
	/// Base of every Em8550 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8550Think MyThink;
		protected Em8550ActionController MyAction;
		protected Em8550Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8550Think>();
			MyAction = owner.getComponent<Em8550ActionController>();
			MyStatus = owner.getComponent<Em8550Status>();
		}
	}
}
