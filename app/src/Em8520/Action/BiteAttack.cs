namespace app.Em8520.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class BiteAttack : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.BiteAttack; }
		}

		public override int Category
		{
			get { return 2; }
		}

		protected override string State
		{
			get { return "BiteAttack"; }
		}
	}
}
