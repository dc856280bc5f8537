namespace app.Em8510.Action
{
	/// <summary>
	/// 被ダメ: plays once and ends with its motion.
	/// </summary>
	public class Damage : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Damage; }
		}

		public override int Category
		{
			get { return 3; }
		}

		protected override string State
		{
			get { return "Damage"; }
		}
	}
}
