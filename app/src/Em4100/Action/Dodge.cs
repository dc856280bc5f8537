/*
 * Dash dodge action in two tags. DodgeStart runs until landing is checked and ground is found,
 * then requests DodgeEnd. DodgeEnd ends the action on a directive cancel or at motion end. Both
 * tags home toward the target at the directive speed and play at the directive animation speed.
 * Exit resets that speed to 1.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// ダッシュ移動
	/// </summary>
	public class Dodge : app.Em4100.Action.Base
	{
	    public override int ID { get { return 19; } }
		public override int Category { get { return 1; } }

		/// <summary>
		/// アクションをリクエストします
		/// </summary>
		/// <param name="actionCode">アクションコード</param>
		public override bool request(ActionCode actionCode)
		{
			// Auto end is off, so the action ends only when DodgeEnd sets isActionEnd.
			IsAutoActionEnd = false;
			this.myActionController.loverbandDefaultScale = 1.0F / this.myActionController.GameObject.Transform.LocalScale.x;
			this.myActionController.nextDodgeQue();
			return requestEasyAction(Em4100ActionTag.DodgeStart);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.DodgeStart);
			param.Hashes.Add(Em4100ActionTag.DodgeEnd);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.motion.setMotionSpeed(this.myThink.battleDirective.dodge.animationSpeedRate);
				// Push-back is turned off for both tags and then back on only for DodgeStart, so
				// DodgeEnd runs without normal push-back.
				this.enemyActionController.setPushBackNormal(false);
				if (arg.TagHash == Em4100ActionTag.DodgeStart) {
					this.enemyActionController.setPushBackNormal(true);
				}
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				this.updateHoming(this.myThink.battleDirective.dodge.homingSpeed);
				// The interpolation frame is set to 3 on every Run step, before the DodgeEnd
				// request below can be made.
				this.RequestParam.InterpolationFrame = 3.0F;
				if (arg.TagHash == Em4100ActionTag.DodgeStart) {
					if (this.myStatus.isCheckLanding && this.enemyActionController.isFoundGround()) {
						this.requestEasyAction(Em4100ActionTag.DodgeEnd);
					}
					// DodgeStart returns here, so the cancel and motion-end checks apply only to
					// DodgeEnd. DodgeStart has no exit of its own other than switching to
					// DodgeEnd.
					return;
				}

				if (myThink.battleDirective.dodge.isUseCancelSequence) {
					if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.dodge.nearPlayerRange) ||
					myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0F)) {
						this.isActionEnd = true;
					}
				}

				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					this.isActionEnd = true;
				}
			};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
			{
				this.motion.setMotionSpeed(1.0F);
			};
		}
	}
}
