namespace app.Em8950.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class MoveForward_L : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.MoveForward_L; }
		}

		public override int Category
		{
			get { return (int)app.Em8950.Action.Category.MOVE; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Move-F_L", Tag.MoveForward_L, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.MoveForward_L);
		}

		public class Tag
		{
			public static readonly uint MoveForward_L = MotionDelegate.makeHash("MoveForward_L");
		}
	}
}
