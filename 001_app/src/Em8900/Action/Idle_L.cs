namespace app.Em8900.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle_L : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle_L; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Idle_L", Tag.Idle_L, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Idle_L);
		}

		public class Tag
		{
			public static readonly uint Idle_L = MotionDelegate.makeHash("Idle_L");
		}
	}
}
