namespace app.Em5510.Action
{
	/// <summary>
	/// The nest at rest; any action may follow.
	/// </summary>
	public class Idle : EnemyEasyIdle
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
	}
}
