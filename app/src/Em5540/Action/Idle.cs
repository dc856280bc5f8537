namespace app.Em5540.Action
{
	/// <summary>
	/// The insect door at rest; any action may follow.
	/// </summary>
	public class Idle : EnemyEasyIdle
	{
		public override int ID { get { return (int)ActionNo.Idle; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			registerAnimAndHash(param, Tag, MotionGroupIDList.em5540.Idle);
		}
	}
}
