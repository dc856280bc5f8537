namespace app.Em5552.Action
{
	/// <summary>
	/// The insect wall at rest; any action may follow.
	/// </summary>
	public class Idle : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Idle");

		public override int ID { get { return (int)ActionNo.Idle; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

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
