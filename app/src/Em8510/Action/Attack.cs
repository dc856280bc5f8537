namespace app.Em8510.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class Attack : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Attack; }
		}

		public override int Category
		{
			get { return 2; }
		}

		protected override string State
		{
			get { return "Attack"; }
		}
	}
}
