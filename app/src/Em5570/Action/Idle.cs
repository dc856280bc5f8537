namespace app.Em5570.Action
{
	/// <summary>
	/// Hanging in the air with the swarm around; any action may follow.
	/// </summary>
	public class Idle : EnemyEasyIdle
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
	}
}
