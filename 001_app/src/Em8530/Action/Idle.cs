namespace app.Em8530.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Idle", Tag.Idle, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Idle);
		}

		public class Tag
		{
			public static readonly uint Idle = MotionDelegate.makeHash("Idle");
		}
	}
}
