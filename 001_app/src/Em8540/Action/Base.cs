using via;

namespace app.Em8540.Action
{
	/// <summary>
	/// Base of every Em8540 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8540Think MyThink;
		protected Em8540ActionController MyAction;
		protected Em8540Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8540Think>();
			MyAction = owner.getComponent<Em8540ActionController>();
			MyStatus = owner.getComponent<Em8540Status>();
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
