namespace app.Em8530.Action
{
	/// <summary>
	/// 被ダメ: plays once and ends with its motion.
	/// </summary>
	public class Damage : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Damage; }
		}

		public override int Category
		{
			get { return 3; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Damage", Tag.Damage, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Damage);
		}

		public class Tag
		{
			public static readonly uint Damage = MotionDelegate.makeHash("Damage");
		}
	}
}
