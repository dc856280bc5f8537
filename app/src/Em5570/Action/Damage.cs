namespace app.Em5570.Action
{
	/// <summary>
	/// The swarm reels from a hit; the bugs fly normally again once it is over.
	/// </summary>
	public class Damage : EnemyEasyDamage
	{
		public override int ID { get { return (int)ActionNo.Damage; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			base.registerProcess(param);
			param.Enter = (arg) =>
			{
				Owner.getComponent<Em5570Think>().allDamageFollowBug();
			};
			param.Exit = (arg) =>
			{
				Owner.getComponent<Em5570Think>().allNormalFollowBug();
			};
		}
	}
}
