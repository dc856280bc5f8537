using via;

namespace app.Em8500.Action
{
	/// <summary>
	/// Base of every Em8500 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8500Think MyThink;
		protected Em8500ActionController MyAction;
		protected Em8500Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8500Think>();
			MyAction = owner.getComponent<Em8500ActionController>();
			MyStatus = owner.getComponent<Em8500Status>();
		}

		/// <summary>
		/// Dead may interrupt every action; anything else follows the base rule.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			if (next.No == (int)ActionNo.Dead) return true;
			return base.isPermitToNext(next);
		}
	}
}
