namespace app.Em5400.Action
{
	/// <summary>
	/// Flying along the MoveDirection request (Normal, the navigation's way) or straight at a
	/// point (Direct), rising and sinking by MoveUp / MoveDown. Hovers sideways while it must keep
	/// looking at the target; ends when no move is requested any more.
	/// </summary>
	public class FlyMove : Base
	{
		public enum Type
		{
			Normal,
			Direct,
		}

		public override int ID { get { return (int)ActionNo.FlyMove; } }
		public override int Category { get { return 1; } }
		public override uint commandID { get { return Command.CommonID.MoveDirection; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(MyStatus.IsLookTarget ? Em5400ActionTag.MoveHovering : Em5400ActionTag.Move);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.Move);
			param.Hashes.Add(Em5400ActionTag.MoveHovering);
			param.Run = (arg) =>
			{
				bool isMoving = Commander.isRequested(Command.CommonID.MoveDirection);
				if (!MyStatus.IsNoUseStick && !MyStatus.IsLookTarget)
				{
					updateMoveDirection(Command.CommonID.MoveDirection, 200.0f);
				}
				else
				{
					updateLook(200.0f);
				}
				updateVerticalMove();
				if (!isMoving)
				{
					isActionEnd = true;
				}
			};
		}
	}
}
