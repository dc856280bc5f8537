namespace app.Em8500.Action
{
	/// <summary>
	/// 出現: plays once and ends with its motion.
	/// </summary>
	public class Appear : EnemyMotionStateAction
	{
		public override int ID
		{
			get { return (int)ActionNo.Appear; }
		}

		protected override string State
		{
			get { return "Appear"; }
		}
	}
}
