namespace app.Em8500.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class Battle1BiteAttack : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Battle1BiteAttack; }
		}

		public override int Category
		{
			get { return 2; }
		}

		protected override string State
		{
			get { return "Battle1BiteAttack"; }
		}
	}
}
