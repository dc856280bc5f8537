/*
 * Plays the swarm's appear motion in one of two variants, and on entering the motion calls the
 * think's follow-bug routine that matches the variant.
 */
namespace app.Em5570.Action
{
	/// <summary>
	/// Born: the bugs hatch around the body. Gather: they fly together to it.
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

		public override int ID { get { return (int)ActionNo.Appear; } }

		public override bool request(ActionCode actionCode)
		{
			// Any type other than Gather, including Born, plays the Born motion.
			return requestEasyAction(actionCode.Type == (int)Type.Gather ? TagGather : TagBorn);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(TagBorn);
			param.Hashes.Add(TagGather);
			// Both tags share this handler, so the tag that was entered decides which think
			// routine runs.
			param.Enter = (arg) =>
			{
				if (arg.TagHash == TagGather)
				{
					MyThink.allGatherFollowBug();
				}
				else
				{
					MyThink.allBornFollowBug();
				}
			};
		}
	}
}
