namespace app.Em8500.Action
{
	/// <summary>
	/// 被ダメ: plays once and ends with its motion.
	/// </summary>
	public class Battle1Damage : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Battle1Damage; }
		}

		public override int Category
		{
			get { return 3; }
		}

		protected override string State
		{
			get { return "Battle1Damage"; }
		}
	}
}
