namespace app.Em5400.Action
{
	/// <summary>
	/// Threat shown while flying, facing the target.
	/// </summary>
	public class MenaceHovering : Base
	{
		public override int ID { get { return (int)ActionNo.MenaceHovering; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.MenaceHovering);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.MenaceHovering);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
