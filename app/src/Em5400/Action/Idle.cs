namespace app.Em5400.Action
{
	/// <summary>
	/// Waiting: hovering while flying, sitting while on the ground. Turns to the target when asked
	/// to look at it.
	/// </summary>
	public class Idle : Base
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(MyStatus.IsFly ? Em5400ActionTag.FlyIdle : Em5400ActionTag.GroundIdle);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.FlyIdle);
			param.Hashes.Add(Em5400ActionTag.GroundIdle);
			param.Run = (arg) =>
			{
				if (MyStatus.IsFly)
				{
					updateLook(200.0f);
				}
			};
		}
	}
}
