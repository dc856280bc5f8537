namespace app.Em8950.Action
{
	/// <summary>
	/// Category numbers of the actions, as EnemyCommandActionBase reads them: 1 move, 2 attack,
	/// 3 damage.
	/// </summary>
	public enum Category : uint
	{
		MOVE = 1,
		ATTACK = 2,
		DAMAGE = 3,
	}

	/// <summary>
	/// Base of the Em8950 actions that play a motion FSM state (EnemyMotionStateAction); the
	/// controller reads the running action's Category through it.
	/// </summary>
	public abstract class Base : EnemyMotionStateAction
	{
	}
}
