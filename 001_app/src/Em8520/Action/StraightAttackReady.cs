namespace app.Em8520.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class StraightAttackReady : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.StraightAttackReady; }
		}

		public override int Category
		{
			get { return 2; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("StraightAttackReady", Tag.StraightAttackReady, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.StraightAttackReady);
		}

		public class Tag
		{
			public static readonly uint StraightAttackReady = MotionDelegate.makeHash("StraightAttackReady");
		}
	}
}
