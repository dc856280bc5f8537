namespace app.Em4200.Action
{
	/// <summary>
	/// Standing wait (action 0); the turn toward the target is EnemyTurnIdle's.
	/// </summary>
	public class Idle : EnemyTurnIdle
	{
		public override int ID { get { return 0; } }
	}
}
