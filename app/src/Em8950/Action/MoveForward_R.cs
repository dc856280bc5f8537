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

		protected override string State
		{
			get { return "Move-F_R"; }
		}

		protected override string TagName
		{
			get { return "MoveForward_R"; }
		}

		protected override bool Loop
		{
			get { return true; }
		}
	}
}
