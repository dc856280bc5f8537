/*
 * Upright forward walk that requests the TwoLegMove tag, steers along the common move direction
 * and scales its speed like the other walks.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class TwoLegMove : Move
	{
		public override int ID { get { return (int)Em3600Think.Action.TwoLegMove; } }
		public override uint commandID { get { return Em3600CommandID.TwoLegMove; } }

		public override bool isPermitToNext(ActionCode next)
		{
			// Strafing or stopping is allowed only once the motion on MOTION_LAYER is in its loop.
			// Every other next action is accepted at once, without consulting base.isPermitToNext.
			if (next.No == (int)Em3600Think.Action.TwoLegStrafeMove || next.No == (int)Em3600Think.Action.Stop)
			{
				if (!MotionMgr.isLoop(MOTION_LAYER)) return false;
			}

			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.TwoLegMove,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.TwoLegMove);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			float rate = 1.0f;

			// Example: a base of 1.2 with ChangeTwoLegMoveSpeed 0.5 gives 0.6 while the status
			// flag is set.
			if(MyStatus.IsMoveMotionSpeedChange)
			{
				rate = MyThink.currentDirective.MyCommonParam.ChangeTwoLegMoveSpeed;
			}

			return base.getCurrentRankMotionSpeed() * rate;
		}
	}
}
