namespace app.Em5540.Action
{
	/// <summary>
	/// The insects lash out once from the door.
	/// </summary>
	public class Attack : EnemyEasyAttack
	{
		public override int ID { get { return (int)ActionNo.Attack; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			registerAnimAndHash(param, Tag, MotionGroupIDList.em5540.Attack);
		}
	}
}
