/*
 * Turning in place for Em3600, with the motion chosen by the think layer's leg state.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class Turn : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.Turn; } }
		public override uint commandID { get { return EnemyCommonID.Turn; } }

		public override bool isPermitToNext(ActionCode next)
		{
			// MenaceStart and MenaceEnd may cut into a turn at any time; other actions wait for
			// isActionEnd.
			if (next.No == (int)Em3600Think.Action.MenaceStart || next.No == (int)Em3600Think.Action.MenaceEnd) return true;
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			// Only TwoLeg and FourLeg have a turn motion. In FourLegRev or any other state,
			// request returns false without touching RequestParam.
			if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg)
			{
				RequestParam = new RequestActionParam
				{
					TagHash = Em3600ActionTag.TwoLegTurn,
					CommandID = commandID,
				};

				return requestAction();
			}
			else if (MyThink.currentLegState == Em3600Think.LegState.FourLeg)
			{
				RequestParam = new RequestActionParam
				{
					TagHash = Em3600ActionTag.FourLegTurn,
					CommandID = commandID,
				};

				return requestAction();
			}

			return false;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// Both tags are registered so one callback steers either turn at 200.
			param.Hashes.Add(Em3600ActionTag.TwoLegTurn);
			param.Hashes.Add(Em3600ActionTag.FourLegTurn);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}
	}
}
