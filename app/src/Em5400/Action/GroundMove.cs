namespace app.Em5400.Action
{
	/// <summary>
	/// One walk cycle on the ground, steering along the GroundMove request while there is one.
	/// </summary>
	public class GroundMove : Base
	{
		public override int ID { get { return (int)ActionNo.GroundMove; } }
		public override int Category { get { return 1; } }
		public override uint commandID { get { return Command.Em5400CommandID.GroundMove; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.MoveGround);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.MoveGround);
			param.Run = (arg) =>
			{
				updateMoveDirection(Command.Em5400CommandID.GroundMove, 200.0f);
			};
		}
	}
}
