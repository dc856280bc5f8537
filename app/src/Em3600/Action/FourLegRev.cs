/*
 * Actions that enter, walk in and leave the reversed four-legged stance. FourLegRevStart and
 * FourLegRevMove set the think layer's leg state to FourLegRev, and FourLegRevEnd sets it back to
 * FourLeg; Turn and PoseChange read that state. The start and end transitions finish when their
 * motion on MOTION_LAYER ends. They then realign the movement controller's root Y axis with the
 * owner's transform.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class FourLegRevMove : Move
	{
		/// <summary>
		/// Fixed doubling of the rank motion speed: a base of 1.0 becomes 2.0.
		/// </summary>
		private static readonly float MotionSpeed = 2.0f;

		public override int ID { get { return (int)Em3600Think.Action.FourLegRevMove; } }
		public override uint commandID { get { return Em3600CommandID.FourLegRevMove; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegRevMove,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
			// Set after base.start, so the leg state reads FourLegRev from here on for whatever
			// the think layer picks next.
			MyThink.currentLegState = Em3600Think.LegState.FourLegRev;
		}

		public override void end()
		{
			base.end();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegRevMove);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			return base.getCurrentRankMotionSpeed() * MotionSpeed;
		}
	}

	public class FourLegRevStart : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.FourLegRevStart; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegRevStart,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			// Automatic ending is off; the tag callback sets isActionEnd when the motion ends.
			IsAutoActionEnd = false;

			MyThink.currentLegState = Em3600Think.LegState.FourLegRev;
		}

		public override void end()
		{
			base.end();

			// After the transition motion, the root Y axis is re-synced to the owner's current up
			// axis.
			MyAction.movementController.setRootAxisY(Owner.Transform.AxisY);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegRevStart);
			param.Run = (arg) =>
			{
				// Turns faster here (360) than the 200 used by the walking actions.
				updateMoveDirection(CommonID.MoveDirection, 360.0f);

				if (MotionMgr.isMotionEnd(MOTION_LAYER))
				{
					isActionEnd = true;
				}
			};
		}
	}

	public class FourLegRevEnd : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.FourLegRevEnd; } }

		public override bool request(ActionCode actionCode)
		{
			// The end variant is passed to the motion through iFourLegRevEndType before the
			// request, using Type's values: Front 0, Back 1, Left 2, Right 3.
			MyAction.myMotionManager.setIntegerToMotionVariable(Em3600Hash.Variables.iFourLegRevEndType, actionCode.Type);

			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegRevEnd,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			IsAutoActionEnd = false;

			// Leaves the reversed stance: the leg state returns to FourLeg.
			MyThink.currentLegState = Em3600Think.LegState.FourLeg;
		}

		public override void end()
		{
			base.end();

			MyAction.movementController.setRootAxisY(Owner.Transform.AxisY);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegRevEnd);
			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(MOTION_LAYER))
				{
					isActionEnd = true;
				}
			};
		}

		public enum Type
		{
			Front,
			Back,
			Left,
			Right,
		}
	}
}
