/*
 * Puts the enemy into the suspended state. A request stores actionCode.Type as an Option and plays
 * SuspendToFloor at battleCondition's suspend speed. Entering the tag sets suspendStatus to
 * RequestedAction. completed runs at motion end and on Exit. For WithSelfDie it finishes death;
 * otherwise it marks the suspend Completed, clears targetPoint and, for Hide, sets
 * isSelfSuspended. isPermitToNext always returns false.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// 吊られている状態にする
	/// </summary>
	public class Suspend : app.Em4100.Action.Base
	{
		public enum Option
		{
			None,
			WithSelfDie,
			Hide,
		}

		private int option;
	    public override int ID { get { return 26; } }
		public override int Category { get { return 0; } }

		private void completed()
		{
			// For None and Hide the action ends normally. WithSelfDie never sets isActionEnd and
			// calls finishDead instead.
			if (this.option != (int)Option.WithSelfDie)
			{
				this.myActionController.battleCondition.targetPoint = null;
				this.myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.Completed;
				if (this.option == (int)Option.Hide) {
					this.myActionController.battleCondition.isSelfSuspended = true;
				}
				this.isActionEnd = true;
			}
			else
			{
				this.myActionController.finishDead(true, true);
			}
			this.motion.setMotionSpeed(1.0F);
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			// Type is stored as an int and compared with the Option values; for example, 2 selects
			// Hide.
			this.option = actionCode.Type;
			return this.requestEasyAction(Em4100ActionTag.SuspendToFloor);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.SuspendToFloor);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.RequestedAction;
				this.enemyActionController.setPushBackNormal(false);
				this.motion.setMotionSpeed(this.myActionController.battleCondition.suspendAnimationSpeedRate);
			};

			param.Run = (MotionDelegate.HandlerArg arg) =>
			{

				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					this.completed();
				}
			};

			param.Exit = (MotionDelegate.HandlerArg arg) =>
			{
				this.completed();
			};
		}
	}
}
