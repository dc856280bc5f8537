/*
 * Plays one slow approach motion that homes on the target every frame, turning faster the further
 * the target sits off-forward. The look-at flag is set in start and cleared in end, so it lasts
 * only for this action. isPermitToNext admits the fast approach and the knife stab before
 * deferring to the base rule.
 */
using System;
using via;
using via.motion;
using app.Command;

namespace app.Em2000.Action {

	/// <summary>
	/// Slow approach in battle 2. It can be cancelled into the run or the stab, and eyes track the
	/// target while it plays.
	/// </summary>
	public class Chapter1Battle2CloserSlow : Base {

		public class Tag {
			public static readonly uint CloserSlow = MotionDelegate.makeHash("CloserSlow");
		}

        public override int ID { get { return 9; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle2CloserSlow; } }

        public override int Category { get { return 1; } }


        public override bool isPermitToNext(ActionCode next) {
            if (next.No == (int)Action.ActionNo.Chapter1Battle2CloserFast) {
                return true;
            }
            
            if(next.No == (int)Action.ActionNo.Chapter1Battle2KnifeStab) {
                return true;
            }
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode) {
            // The walk rate is used both here and in the Run handler, so the initial turn and the
            // per-frame homing share one angle-based rate.
            return requestAction(Tag.CloserSlow, commandID, getWalkRotateSpeed());
        }

        public override void start(ActionCode actionCode) {

            base.start(actionCode);

            MyAction.isAutoLookAtTarget = true;
        }

        public override void end() {

            base.end();

            MyAction.isAutoLookAtTarget = false;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

			BasicAnimController.registerNormalMoveAction(Tag.CloserSlow, MotionGroupIDList.em2000.Chapter1Battle2CloserSlow_Left, MotionGroupIDList.em2000.Chapter1Battle2CloserSlow_Right);

            param.Hashes.Add(Tag.CloserSlow);

            param.Enter = (arg) => {
		    };

            param.Run = (arg) => {

                updateHomingMove(getWalkRotateSpeed());
            };

            param.Exit = (arg) => {
            };
        }

        /// <summary>
        /// ２章、歩きの際は次、アニメがターゲットに向く想定のアニメのため、旋回を緩和する。
        /// </summary>
        /// <param name="layerIndex">Layer index.</param>
        float getWalkRotateSpeed(int layerIndex = 0) {

            //ターゲットがいなければ、旋回無しで行く
            if (this.MyStatus.isTargetInsight == false) {
                // When the target is out of sight, the per-action default rate is used instead.
                return getRotateSpeed(layerIndex);
            }

            // The sign of the angle is discarded below, so left and right offsets turn equally
            // fast.
            float angle = getForwardToTargetAngle();
            float angleRate = 180f;
            // The rate scales linearly from 30 at zero angle to 180 at an angle of 180. For
            // example, an angle of -90 gives 30 + 0.5 × 150 = 105.
            float rate = math.lerp(30f, 180f, math.abs(angle)/angleRate);

            //アニメーション速度にあわせる
            return rate * this.motion.getLayerApp(layerIndex).Speed;
        }
    }
}
