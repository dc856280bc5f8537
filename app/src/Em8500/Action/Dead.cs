namespace app.Em8500.Action
{
	/// <summary>
	/// 死亡: plays once and finishes the death at the motion end (EnemyMotionStateDead).
	/// </summary>
	public class Dead : EnemyMotionStateDead
	{
		public override int ID
		{
			get { return (int)ActionNo.Dead; }
		}
	}
}
