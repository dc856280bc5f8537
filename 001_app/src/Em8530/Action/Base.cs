using via;

namespace app.Em8530.Action
{
	/// <summary>
	/// Base of every Em8530 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8530Think MyThink;
		protected Em8530ActionController MyAction;
		protected Em8530Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8530Think>();
			MyAction = owner.getComponent<Em8530ActionController>();
			MyStatus = owner.getComponent<Em8530Status>();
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
