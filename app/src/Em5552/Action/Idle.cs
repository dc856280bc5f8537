namespace app.Em5552.Action
{
	/// <summary>
	/// The insect wall at rest; any action may follow.
	/// </summary>
	public class Idle : EnemyEasyIdle
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
	}
}
