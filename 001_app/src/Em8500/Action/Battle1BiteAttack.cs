namespace app.Em8500.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class Battle1BiteAttack : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Battle1BiteAttack; }
		}

		public override int Category
		{
			get { return 2; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Battle1BiteAttack", Tag.Battle1BiteAttack, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Battle1BiteAttack);
		}

		public class Tag
		{
			public static readonly uint Battle1BiteAttack = MotionDelegate.makeHash("Battle1BiteAttack");
		}
	}
}
