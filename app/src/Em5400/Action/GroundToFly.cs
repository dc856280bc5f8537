namespace app.Em5400.Action
{
	/// <summary>
	/// Taking off: the wings open at once and the enemy is in flying mode from the start.
	/// </summary>
	public class GroundToFly : Base
	{
		public override int ID { get { return (int)ActionNo.GroundToFly; } }
		public override int Category { get { return 1; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.GroundToFly);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.GroundToFly);
			param.Enter = (arg) =>
			{
				changeMode(Em5400Think.Mode.Fly);
			};
		}
	}
}
