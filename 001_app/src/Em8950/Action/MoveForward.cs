namespace app.Em8950.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class MoveForward : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.MoveForward; }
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
			return this.requestMotionFsmState("Move-F", Tag.MoveForward, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.MoveForward);
		}

		public class Tag
		{
			public static readonly uint MoveForward = MotionDelegate.makeHash("MoveForward");
		}
	}
}
