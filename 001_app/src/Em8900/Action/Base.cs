using via;

namespace app.Em8900.Action
{
	/// <summary>
	/// Base of every Em8900 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8900Think MyThink;
		protected Em8900ActionController MyAction;
		protected Em8900Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8900Think>();
			MyAction = owner.getComponent<Em8900ActionController>();
			MyStatus = owner.getComponent<Em8900Status>();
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
