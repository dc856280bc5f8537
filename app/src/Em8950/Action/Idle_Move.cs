namespace app.Em8950.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle_Move : EnemyMotionStateIdle
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle_Move; }
		}

		protected override string State
		{
			get { return "Idle_Move"; }
		}

		public class Tag
		{
			public static readonly uint Idle_Move = MotionDelegate.makeHash("Idle_Move");
		}
	}
}
