namespace app.Em5570.Action
{
	/// <summary>
	/// The swarm reels from a hit; the bugs fly normally again once it is over.
	/// </summary>
	public class Damage : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Damage");

		public override int ID { get { return (int)ActionNo.Damage; } }
		public override int Category { get { return 3; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Enter = (arg) =>
			{
				MyThink.allDamageFollowBug();
			};
			param.Exit = (arg) =>
			{
				MyThink.allNormalFollowBug();
			};
		}
	}
}
