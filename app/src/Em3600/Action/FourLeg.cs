/*
 * Side-step and backward walking actions for Em3600's four-legged stance. Each class fills
 * RequestParam with its own motion tag and a rotate speed of 360 and then calls requestAction. In
 * start it turns off automatic ending, and it registers a per-tag callback that steers movement at
 * 200 through updateMoveDirection. The left and right steps mark themselves ended as soon as the
 * think layer offers an attack, a turn or another four-legged move. They also scale their motion
 * speed by the directive's ChangeTwoLegMoveSpeed while the status flag asks for it.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	/// <summary>
	/// Step to the left while on four legs. FourLegMoveRight differs only in its tag, its command
	/// ID and which sideways step it yields to.
	/// </summary>
	public class FourLegMoveLeft : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.FourLegMoveLeft; } }
		public override uint commandID { get { return Em3600CommandID.FourLegMoveLeft; } }

		public override bool isPermitToNext(ActionCode next)
		{
			// For each listed follow-up, the step is flagged as ended before base.isPermitToNext
			// is consulted, so the base check already sees isActionEnd as true. Any other next
			// action leaves the flag untouched.
			if (next.No == (int)Em3600Think.Action.Attack ||
				next.No == (int)Em3600Think.Action.GrappleAttack ||
				next.No == (int)Em3600Think.Action.FourLegAttack ||
				next.No == (int)Em3600Think.Action.FourLegTurn ||
				next.No == (int)Em3600Think.Action.FourLegMoveRight ||
				next.No == (int)Em3600Think.Action.FourLegMove
				)
			{
				isActionEnd = true;
			}

			return base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			// RequestParam must be filled before requestAction, which takes the tag, command ID
			// and rotate speed from it.
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegMoveLeft,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
			// Cleared after base.start, so whatever base.start leaves in IsAutoActionEnd is
			// replaced by false. In this class only isPermitToNext sets isActionEnd.
			IsAutoActionEnd = false;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegMoveLeft);
			// Runs while the FourLegMoveLeft tag is active. Steering uses the side-step command ID
			// rather than the common move direction.
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(Em3600CommandID.FourLegMoveLeft, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			float rate = 1.0f;

			// Example: a base speed of 1.0 with ChangeTwoLegMoveSpeed 0.8 gives 0.8. With the flag
			// off the rate stays 1.0 and the base speed passes through unchanged.
			if(MyStatus.IsMoveMotionSpeedChange)
			{
				rate = MyThink.currentDirective.MyCommonParam.ChangeTwoLegMoveSpeed;
			}

			return base.getCurrentRankMotionSpeed() * rate;
		}
	}

	public class FourLegMoveRight : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.FourLegMoveRight; } }
		public override uint commandID { get { return Em3600CommandID.FourLegMoveRight; } }

		public override bool isPermitToNext(ActionCode next)
		{
			if (next.No == (int)Em3600Think.Action.Attack ||
				next.No == (int)Em3600Think.Action.GrappleAttack ||
				next.No == (int)Em3600Think.Action.FourLegAttack ||
				next.No == (int)Em3600Think.Action.FourLegTurn ||
				next.No == (int)Em3600Think.Action.FourLegMoveLeft ||
				next.No == (int)Em3600Think.Action.FourLegMove
				)
			{
				isActionEnd = true;
			}

			return base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegMoveRight,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			IsAutoActionEnd = false;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// Same wiring as the left step, steering with the right-step command ID.
			param.Hashes.Add(Em3600ActionTag.FourLegMoveRight);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(Em3600CommandID.FourLegMoveRight, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			float rate = 1.0f;

			if(MyStatus.IsMoveMotionSpeedChange)
			{
				rate = MyThink.currentDirective.MyCommonParam.ChangeTwoLegMoveSpeed;
			}

			return base.getCurrentRankMotionSpeed() * rate;
		}
	}

	/// <summary>
	/// Backward walk on four legs, built on Move. Unlike the side steps it keeps the inherited
	/// commandID and isPermitToNext and steers along the common move direction.
	/// </summary>
	public class FourLegMoveBack : Move
	{
		public override int ID { get { return (int)Em3600Think.Action.FourLegMoveBack; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.FourLegMoveBack,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			IsAutoActionEnd = false;
		}

		public override void end()
		{
			base.end();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.FourLegMoveBack);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}
	}
}
