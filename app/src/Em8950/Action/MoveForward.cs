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

		protected override string State
		{
			get { return "Move-F"; }
		}

		protected override string TagName
		{
			get { return "MoveForward"; }
		}

		protected override bool Loop
		{
			get { return true; }
		}

		public class Tag
		{
			public static readonly uint MoveForward = MotionDelegate.makeHash("MoveForward");
		}
	}
}
