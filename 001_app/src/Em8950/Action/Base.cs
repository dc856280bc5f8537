using via;

namespace app.Em8950.Action
{
	/// <summary>
	/// Category numbers of the actions, as EnemyCommandActionBase reads them: 0 other, 1 move,
	/// 2 attack, 3 damage.
	/// </summary>
	public enum Category : uint
	{
		ACTION = 0,
		MOVE = 1,
		ATTACK = 2,
		DAMAGE = 3,
	}

	/// <summary>
	/// Base of every Em8950 action: caches the think, action controller and status at setup. Each
	/// action plays the motion FSM state of its name and handles the tag it registers.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em8950Think MyThink;
		protected Em8950ActionController MyAction;
		protected Em8950Status MyStatus;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyThink = owner.getComponent<Em8950Think>();
			MyAction = owner.getComponent<Em8950ActionController>();
			MyStatus = owner.getComponent<Em8950Status>();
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
