namespace app.Em8900.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class MoveForward_R : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.MoveForward_R; }
		}

		public override int Category
		{
			get { return 1; }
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
