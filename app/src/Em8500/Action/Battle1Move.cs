namespace app.Em8500.Action
{
	/// <summary>
	/// 移動: a looping move state; any action may replace it.
	/// </summary>
	public class Battle1Move : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Battle1Move; }
		}

		public override int Category
		{
			get { return 1; }
		}

		protected override string State
		{
			get { return "Battle1Move"; }
		}

		protected override bool Loop
		{
			get { return true; }
		}
	}
}
