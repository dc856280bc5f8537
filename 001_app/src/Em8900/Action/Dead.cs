namespace app.Em8900.Action
{
	/// <summary>
	/// 死亡: plays once and holds; the owner that drives the death decides what follows.
	/// </summary>
	public class Dead : EnemyCommandActionBase
	{
		public override int ID
		{
			get { return (int)ActionNo.Dead; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return next.No == (int)ActionNo.Recover;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Dead", Tag.Dead, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Dead);
		}

		public class Tag
		{
			public static readonly uint Dead = MotionDelegate.makeHash("Dead");
		}
	}
}
