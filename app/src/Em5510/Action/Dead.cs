namespace app.Em5510.Action
{
	/// <summary>
	/// The nest breaks; it is finished when the motion has played through. Nothing may follow.
	/// </summary>
	public class Dead : EnemyEasyDead
	{
		public override int ID { get { return (int)ActionNo.Dead; } }
	}
}
