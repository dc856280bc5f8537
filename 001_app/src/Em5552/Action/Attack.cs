namespace app.Em5552.Action
{
	/// <summary>
	/// The insects lash out once from the wall.
	/// </summary>
	public class Attack : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Attack");

		public override int ID { get { return (int)ActionNo.Attack; } }
		public override int Category { get { return 2; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}
}
