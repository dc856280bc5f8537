namespace app.Em4000.Action
{
	/// <summary>
	/// Standing wait (ActionManager.ActionAlias.Idle); the turn toward the target is EnemyTurnIdle's.
	/// </summary>
	public class Idle : EnemyTurnIdle
	{
		public override int ID { get { return (int)ActionManager.ActionAlias.Idle; } }
	}
}
