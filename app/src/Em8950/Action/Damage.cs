namespace app.Em8950.Action
{
	/// <summary>
	/// 被ダメ: plays once and ends with its motion.
	/// </summary>
	public class Damage : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Damage; }
		}

		public override int Category
		{
			get { return (int)app.Em8950.Action.Category.DAMAGE; }
		}

		protected override string State
		{
			get { return "Damage"; }
		}
	}
}
