namespace app.Em4200.Action
{
	/// <summary>
	/// 突進: charges along the Rush request; running into a wall (RushWallHit) or into something
	/// else on the way (RushCrash) stops it, else it runs out into RushEnd.
	/// </summary>
	public class Rush : Base
	{
		public override int ID { get { return (int)ActionNo.Rush; } }
		public override int Category { get { return app.Enemy.Action.Category.Attack; } }
		public override uint commandID { get { return app.Command.Em4200CommandID.Rush; } }

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4200ActionTag.Rush);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Rush);
			param.Hashes.Add(Em4200ActionTag.RushEnd);
			param.Hashes.Add(Em4200ActionTag.RushCrash);
			param.Hashes.Add(Em4200ActionTag.RushWallHit);

			param.Run = (arg) =>
			{
				if (arg.TagHash == Em4200ActionTag.Rush)
				{
					updateMoveDirection(commandID);
					if (myActionController.movementController.IsWall)
					{
						requestEasyAction(Em4200ActionTag.RushWallHit);
					}
					else if (myActionController.movementController.ActualSpeed < myActionController.movementController.DesireSpeed * 0.5f && activeTimer > 0.5f)
					{
						requestEasyAction(Em4200ActionTag.RushCrash);
					}
					else if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						requestEasyAction(Em4200ActionTag.RushEnd);
					}
				}
				else if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					isActionEnd = true;
				}
			};
		}
	}
}
