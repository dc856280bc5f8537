namespace app.Em8900.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class MoveForward_L : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.MoveForward_L; }
		}

		public override int Category
		{
			get { return 1; }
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
