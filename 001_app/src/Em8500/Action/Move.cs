namespace app.Em8500.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class Move : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Move; }
		}

		public override int Category
		{
			get { return 1; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState("Move", Tag.Move, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Move);
		}

		public class Tag
		{
			public static readonly uint Move = MotionDelegate.makeHash("Move");
		}
	}
}
