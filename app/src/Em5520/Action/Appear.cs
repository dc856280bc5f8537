namespace app.Em5520.Action
{
	/// <summary>
	/// Born: the bugs hatch around the body. Gather: they fly together to it. With no Type (-1)
	/// the swarm simply takes up its normal flight.
	/// </summary>
	public class Appear : Base
	{
		public enum Type
		{
			Born,
			Gather,
		}

		public static readonly uint TagBorn = MotionDelegate.makeHash("AppearBorn");
		public static readonly uint TagGather = MotionDelegate.makeHash("AppearGather");
		public static readonly uint TagLeaveBack = MotionDelegate.makeHash("AppearLeaveBack");

		public override int ID { get { return (int)ActionNo.Appear; } }

		public override bool request(ActionCode actionCode)
		{
			switch (actionCode.Type)
			{
				case (int)Type.Born:
					return requestEasyAction(TagBorn);
				case (int)Type.Gather:
					return requestEasyAction(TagGather);
				default:
					return requestEasyAction(TagLeaveBack);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(TagBorn);
			param.Hashes.Add(TagGather);
			param.Hashes.Add(TagLeaveBack);
			param.Enter = (arg) =>
			{
				if (arg.TagHash == TagBorn)
				{
					MyThink.allBornFollowBug();
				}
				else if (arg.TagHash == TagGather)
				{
					MyThink.allGatherFollowBug();
				}
				else
				{
					MyThink.allNormalFollowBug();
				}
			};
		}
	}
}
