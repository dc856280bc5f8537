namespace app.Em5540.Action
{
	/// <summary>
	/// The door writhes from a hit.
	/// </summary>
	public class Damage : EnemyEasyDamage
	{
		public override int ID { get { return (int)ActionNo.Damage; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			registerAnimAndHash(param, Tag, MotionGroupIDList.em5540.Damage);
		}
	}
}
