namespace app.Em8510.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class Attack : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Attack; }
		}

		public override int Category
		{
			get { return 2; }
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Attack", Tag.Attack, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Attack);
		}

		public class Tag
		{
			public static readonly uint Attack = MotionDelegate.makeHash("Attack");
		}
	}
}
