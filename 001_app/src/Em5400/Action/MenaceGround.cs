namespace app.Em5400.Action
{
	/// <summary>
	/// Threat shown on the ground, facing the target.
	/// </summary>
	public class MenaceGround : Base
	{
		public override int ID { get { return (int)ActionNo.MenaceGround; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.MenaceGround);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.MenaceGround);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
