namespace app.Em5520.Action
{
	/// <summary>
	/// The whole swarm dies; the body is finished when the motion has played through. Nothing may
	/// follow.
	/// </summary>
	public class Dead : EnemyEasyDead
	{
		public override int ID { get { return (int)ActionNo.Dead; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			base.registerProcess(param);
			param.Enter = (arg) =>
			{
				Owner.getComponent<Em5520Think>().allDeadFollowBug();
			};
		}
	}
}
