namespace app.Em8540.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over (EnemyMotionStateIdle).
	/// </summary>
	public class Idle : EnemyMotionStateIdle
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle; }
		}
	}
}
