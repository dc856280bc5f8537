namespace app.Em5400.Action
{
	/// <summary>
	/// The start from the ground idle into the attacking flight: plays once, turning to the target.
	/// </summary>
	public class GroundIdleReaction : Base
	{
		public override int ID { get { return (int)ActionNo.GroundIdleReaction; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.GroundIdleVer1);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.GroundIdleVer1);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
