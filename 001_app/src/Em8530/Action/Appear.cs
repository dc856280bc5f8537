namespace app.Em8530.Action
{
	/// <summary>
	/// 出現: plays once and ends with its motion.
	/// </summary>
	public class Appear : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Appear; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Appear", Tag.Appear, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Appear);
		}

		public class Tag
		{
			public static readonly uint Appear = MotionDelegate.makeHash("Appear");
		}
	}
}
