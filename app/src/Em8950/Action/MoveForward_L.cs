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

		protected override string State
		{
			get { return "Move-F_L"; }
		}

		protected override string TagName
		{
			get { return "MoveForward_L"; }
		}

		protected override bool Loop
		{
			get { return true; }
		}
	}
}
