namespace app.Em8950.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class MoveForward_R : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.MoveForward_R; }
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
			return this.requestMotionFsmState("Move-F_R", Tag.MoveForward_R, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.MoveForward_R);
		}

		public class Tag
		{
			public static readonly uint MoveForward_R = MotionDelegate.makeHash("MoveForward_R");
		}
	}
}
