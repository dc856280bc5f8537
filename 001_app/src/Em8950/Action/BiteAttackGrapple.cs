namespace app.Em8950.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class BiteAttackGrapple : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.BiteAttackGrapple; }
		}

		public override int Category
		{
			get { return (int)app.Em8950.Action.Category.ATTACK; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("BiteAttackGrapple", Tag.BiteAttackGrapple, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.BiteAttackGrapple);
		}

		public class Tag
		{
			public static readonly uint BiteAttackGrapple = MotionDelegate.makeHash("BiteAttackGrapple");
		}
	}
}
