namespace app.Em3300.Action
{
	/// <summary>
	/// Standing idle, the only action of Em3300; any action may follow it.
	/// </summary>
	public class Idle : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Idle");

		public override int ID { get { return 0; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}
}
