namespace app.Em8950.Action
{
	/// <summary>
	/// 攻撃: plays once and ends with its motion.
	/// </summary>
	public class BiteAttack : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.BiteAttack; }
		}

		public override int Category
		{
			get { return (int)app.Em8950.Action.Category.ATTACK; }
		}

		protected override string State
		{
			get { return "BiteAttack"; }
		}
	}
}
