namespace app.Em5552.Action
{
	/// <summary>
	/// The insect wall writhes from a hit.
	/// </summary>
	public class Damage : EnemyEasyDamage
	{
		public override int ID { get { return (int)ActionNo.Damage; } }
	}
}
