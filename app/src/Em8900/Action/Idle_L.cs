namespace app.Em8900.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle_L : EnemyMotionStateIdle
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle_L; }
		}

		protected override string State
		{
			get { return "Idle_L"; }
		}
	}
}
