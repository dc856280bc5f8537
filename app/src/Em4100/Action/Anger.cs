/*
 * Anger action. A request clears the damage motion layer and starts the Anger tag. While the tag
 * plays, and only if the directive enables cancelling, the action ends early once the player is
 * within the anger range or an attack permit is granted.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// 怒りモーション
	/// </summary>
	public class Anger : Base
	{
		public override int ID { get { return 20; } }
		public override int Category { get { return 0; } }

		public override bool request(ActionCode actionCode)
		{
			// Empties the damage layer over the damage ease-out frames, so the anger motion starts
			// without the damage layer still applied.
			this.motion.changeMotionAppToEmpty(Em4100ActionController.damageLayerNo, Em4100ActionController.damageEaseoutFrame);
			return requestEasyAction(Em4100ActionTag.Anger);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.Anger);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				// Clearing the flag on entry means the pending anger request is not issued again
				// once the motion has started.
				this.myActionController.battleCondition.isNeedRequestAnger = false;
				this.myActionController.wwiseContainerApp.trigger(888437747u, this.myActionController.GameObject.Transform.Position);
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (myThink.battleDirective.anger.isUseCancelSequence) {
					if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.anger.nearPlayerRange) ||
					myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0F)) {
						this.isActionEnd = true;
					}
				}
			};
		}
	}
}
