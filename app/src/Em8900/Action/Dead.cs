namespace app.Em8900.Action
{
	/// <summary>
	/// 死亡: plays once and holds; the owner that drives the death decides what follows
	/// (EnemyMotionStateDead).
	/// </summary>
	public class Dead : EnemyMotionStateDead
	{
		public override int ID
		{
			get { return (int)ActionNo.Dead; }
		}

		protected override bool IsFinishAtMotionEnd
		{
			get { return false; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return next.No == (int)ActionNo.Recover;
		}
	}
}
