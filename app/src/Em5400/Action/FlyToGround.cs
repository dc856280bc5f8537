namespace app.Em5400.Action
{
	/// <summary>
	/// Landing: turns toward the landing point's direction, and on touching down the enemy is in
	/// ground mode, wings folded.
	/// </summary>
	public class FlyToGround : Base
	{
		public override int ID { get { return (int)ActionNo.FlyToGround; } }
		public override int Category { get { return 1; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.FlyToGround);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.FlyToGround);
			param.Enter = (arg) =>
			{
				updateMoveDirection(Command.CommonID.MoveDirection, 200.0f);
			};
			param.Exit = (arg) =>
			{
				changeMode(Em5400Think.Mode.Ground);
			};
		}
	}
}
