/*
 * Forward walk on four legs whose playback speed is tuned per think mode. start picks a
 * MotionSpeed from the current directive for the Wall, Escape or Last mode, and 1.0 otherwise.
 * getCurrentRankMotionSpeed multiplies that into the base speed, and end clears sub-adjustment and
 * resets the motion play speed.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class FourLegMove : Move
	{
		private float MotionSpeed = 1.0f;

		public override int ID { get { return (int)Em3600Think.Action.FourLegMove; } }
		public override uint commandID { get { return Em3600CommandID.FourLegMove; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegMove,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			// Reset on every start so a mode value from an earlier run never carries over into
			// Normal or any unlisted mode.
			MotionSpeed = 1.0f;

			switch (MyThink.currentMode)
			{
				case Em3600Think.Mode.Wall:
					MotionSpeed = MyThink.currentDirective.WallMoveModeParam.MoveSpeed;
					break;
				case Em3600Think.Mode.Escape:
					MotionSpeed = MyThink.currentDirective.EscapeModeParam.MoveSpeed;
					break;
				case Em3600Think.Mode.Last:
					MotionSpeed = MyThink.currentDirective.LastModeParam.MoveSpeed;
					break;
			}

			// Called after MotionSpeed is chosen, so any speed query from here on sees this run's
			// value.
			base.start(actionCode);
		}

		public override void end()
		{
			base.end();

			MyAction.movementController.IsSubAdjust = false;
			MotionMgr.resetMotionPlaySpeed();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegMove);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			float rate = 1.0f;
			if (MyStatus.IsMoveMotionSpeedChange)
			{
				rate = MyThink.currentDirective.MyCommonParam.ChangeTwoLegMoveSpeed;
			}

			// Example: base 1.0, Escape MoveSpeed 1.2 and ChangeTwoLegMoveSpeed 0.5 give 1.0 × 1.2
			// × 0.5 = 0.6.
			return base.getCurrentRankMotionSpeed() * MotionSpeed * rate;
		}
	}
}
