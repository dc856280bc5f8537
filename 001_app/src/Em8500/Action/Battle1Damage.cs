namespace app.Em8500.Action
{
	/// <summary>
	/// 被ダメ: plays once and ends with its motion.
	/// </summary>
	public class Battle1Damage : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Battle1Damage; }
		}

		public override int Category
		{
			get { return 3; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Battle1Damage", Tag.Battle1Damage, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Battle1Damage);
		}

		public class Tag
		{
			public static readonly uint Battle1Damage = MotionDelegate.makeHash("Battle1Damage");
		}
	}
}
