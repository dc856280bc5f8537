/*
 * Action that flies around the target. Entering the tag disables the Press collision layer and
 * sets the motion speed from the directive. Each Run step re-enables Press unless terrain is
 * ignored, homes toward the target and may cancel. completed restores Press, ends the action and
 * resets the speed to 1. It runs both on cancel and on Exit, so this state is restored however the
 * tag ends.
 */
using app;
using via;
using via.motion;
using app.Collision;

namespace app.Em4100.Action
{
	/// <summary>
	/// 回りこみ
	/// </summary>
	public class AroundFlewover : app.Em4100.Action.Base
	{
	    public override int ID { get { return 22; } }
		public override int Category { get { return 2; } }

		private void completed(uint tagHash)
		{
			this.myActionController.hitController.enableLayer(CollisionSystem.Layer.Press);
			this.isActionEnd = true;
			this.motion.setMotionSpeed(1.0F);
		}

		public override bool request(ActionCode actionCode)
		{
			// Stores the reciprocal of the local X scale; for example, a scale of 2.0 gives 0.5.
			// Dodge sets the same value.
			this.myActionController.loverbandDefaultScale = 1.0F / this.myActionController.GameObject.Transform.LocalScale.x;
			return requestEasyAction(Em4100ActionTag.AroundFlewover);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.AroundFlewover);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.myActionController.hitController.disableLayer(CollisionSystem.Layer.Press);
				this.enemyActionController.setPushBackNormal(false);
				this.motion.setMotionSpeed(this.myThink.battleDirective.aroundFlewover.animationSpeedRate);
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
			    // Press is switched back on from the first Run step unless terrain is ignored, so
			    // the disable done in Enter lasts only until then.
			    if (!this.myActionController.isIgnoreTerrain) {
			        this.myActionController.hitController.enableLayer(CollisionSystem.Layer.Press);
			    }
				this.updateHoming(myThink.battleDirective.aroundFlewover.homingSpeed);
				
				if (myThink.battleDirective.aroundFlewover.isUseCancelSequence) {
					if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.aroundFlewover.nearPlayerRange) ||
					myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0F)) {
						// A cancel calls completed here, and Exit calls it again when the tag is
						// left, so completed can run twice for one action.
						completed(arg.TagHash);
					}
				}
			};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
			{
				completed(arg.TagHash);
			};
		}
	}
}
