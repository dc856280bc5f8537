namespace app.Em8900.Action
{
	/// <summary>
	/// Base of the Em8900 actions that play a motion FSM state (EnemyMotionStateAction): Dead may
	/// interrupt each of them.
	/// </summary>
	public abstract class Base : EnemyMotionStateAction
	{
		public override bool isPermitToNext(ActionCode next)
		{
			if (next.No == (int)ActionNo.Dead) return true;
			return base.isPermitToNext(next);
		}
	}
}
