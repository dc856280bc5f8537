namespace app.Em5510.Action
{
	/// <summary>
	/// The nest shakes from a hit.
	/// </summary>
	public class Damage : EnemyEasyDamage
	{
		public override int ID { get { return (int)ActionNo.Damage; } }
	}
}
