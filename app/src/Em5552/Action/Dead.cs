namespace app.Em5552.Action
{
	/// <summary>
	/// The insect wall breaks apart; it is finished when the motion has played through. Nothing may follow.
	/// </summary>
	public class Dead : EnemyEasyDead
	{
		public override int ID { get { return (int)ActionNo.Dead; } }
	}
}
