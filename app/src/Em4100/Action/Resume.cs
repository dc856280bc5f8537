/*
 * Recovery from the suspended state. The action plays ResumeFromFloor at the speed stored in
 * battleCondition. It completes at motion end, when the player is within the basic resume cancel
 * range, or when an attack permit is granted. Unlike the other actions, this cancel check is not
 * gated by a directive flag. isPermitToNext holds the action until it completes.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// 吊られた状態から復帰する
	/// </summary>
	public class Resume : app.Em4100.Action.Base
	{
	    public override int ID { get { return 27; } }
		public override int Category { get { return 0; } }

		private void completed()
		{
			isActionEnd = true;
			this.motion.setMotionSpeed(1.0F);
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return this.isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4100ActionTag.ResumeFromFloor);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.ResumeFromFloor);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.enemyActionController.setPushBackNormal(false);
				this.motion.setMotionSpeed(this.myActionController.battleCondition.resumeAnimationSpeedRate);
			};

			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					this.completed();
				}
				if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.basic.resumeCancelRange) ||
				this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0F))
				{
					// Both checks can succeed in the same step and call completed twice; it only
					// sets the end flag and resets the speed.
					this.completed();
				}
			};
		}
	}
}
