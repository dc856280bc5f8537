/*
 * Switches Em3600 between standing on two legs and going on all fours. request picks the motion
 * from the action Type and the current leg state. start then flips the leg state held by the think
 * layer, which Turn reads to choose its motion.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class PoseChange : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.Pose; } }
		public override uint commandID { get { return Em3600CommandID.PoseChange; } }

		public enum Type
		{
			Default,
			FourLegStartTurn,
		} 

		public override bool isPermitToNext(ActionCode next)
		{
			// A second pose change must wait until this one ends; anything else goes to
			// base.isPermitToNext.
			if (next.No == (int)Em3600Think.Action.Pose) return isActionEnd;

			return base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			// FourLegStartTurn always plays the turning drop to four legs at rotate speed 360,
			// whatever the leg state.
			if (actionCode.Type == (int)Type.FourLegStartTurn)
			{
				RequestParam = new RequestActionParam
				{
					TagHash = Em3600ActionTag.FourLegStartTurn,
					CommandID = commandID,
					RotateSpeed = 360.0f
				};
			}
			else
			{
				// Default plays FourLegStart from TwoLeg and FourLegEnd from any other state,
				// including FourLegRev. Neither sets a rotate speed.
				if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg)
				{
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.FourLegStart,
						CommandID = commandID,
					};
				}
				else
				{
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.FourLegEnd,
						CommandID = commandID,
					};
				}
			}

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			// Flips after base.start: TwoLeg becomes FourLeg, and FourLeg or FourLegRev becomes
			// TwoLeg. FourLegStartTurn flips the same way, so started from four legs it would
			// switch the state to TwoLeg.
			if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg)
			{
				MyThink.currentLegState = Em3600Think.LegState.FourLeg;
			}
			else
			{
				MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegStart);
			param.Hashes.Add(Em3600ActionTag.FourLegEnd);
			param.Hashes.Add(Em3600ActionTag.FourLegStartTurn);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}
	}
}
