namespace app.Em8950.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle_Offense : EnemyMotionStateIdle
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle_Offense; }
		}

		protected override string State
		{
			get { return "Idle_Offense"; }
		}
	}
}
