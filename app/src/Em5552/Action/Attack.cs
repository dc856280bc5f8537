namespace app.Em5552.Action
{
	/// <summary>
	/// The insects lash out once from the wall.
	/// </summary>
	public class Attack : EnemyEasyAttack
	{
		public override int ID { get { return (int)ActionNo.Attack; } }
	}
}
