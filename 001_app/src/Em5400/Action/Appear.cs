namespace app.Em5400.Action
{
	/// <summary>
	/// Flying in on appearance (the order's Appear type), turning to the target.
	/// </summary>
	public class Appear : Base
	{
		public override int ID { get { return (int)ActionNo.Appear; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.Appear);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.Appear);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
