namespace app.Em5520.Action
{
	/// <summary>
	/// Drawing back after a hit: flies along the Move request with the swarm in normal flight, and
	/// ends when nothing requests a move any more.
	/// </summary>
	public class Leave : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Leave");

		public override int ID { get { return (int)ActionNo.Leave; } }
		public override int Category { get { return 1; } }
		public override uint commandID { get { return Command.EnemyCommonID.Move; } }

		/// <summary>Shares Move's command for its stick, so only a request of its own code starts it.</summary>
		public override bool isSatisfy { get { return false; } }

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestMotionFsmState("Leave", Tag, 20.0f, true);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Enter = (arg) =>
			{
				MyThink.allNormalFollowBug();
			};
			param.Run = (arg) =>
			{
				if (!updateFlight())
				{
					isActionEnd = true;
				}
			};
		}
	}
}
