namespace app.Em8950.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class BiteAttack : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.BiteAttack; }
		}

		public override int Category
		{
			get { return (int)app.Em8950.Action.Category.ATTACK; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("BiteAttack", Tag.BiteAttack, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.BiteAttack);
		}

		public class Tag
		{
			public static readonly uint BiteAttack = MotionDelegate.makeHash("BiteAttack");
		}
	}
}
