/*
 * Turns a stun into a counterattack. request plays DamageCancelStrike when the target is in front
 * and DamageCancelBackhand otherwise, and Run homes at a rate chosen by that tag. Each frame Run
 * may hand off to StrikeToGuard on a guarded hit, end the action for a backward cancel, or end it
 * when the motion finishes. completed is the shared exit: it stops the strike marker and zeroes
 * counterStunValue. end calls completed without flagging isActionEnd, so the marker and counter
 * are reset however the action stops.
 */
using app;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 敵から攻撃する時の、ダメージからのキャンセル
    /// </summary>
    public class DamageToStrike : Base
    {
        public override int ID
        {
            get { return (int)ActionID.DamageToStrike; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Stun; }
        }

        /// <summary>
        /// True only when all four conditions hold: the directive allows guard devise, the strike
        /// hit a target that was guarding, the legs are intact, and the Guarded cancel timing is
        /// open.
        /// </summary>
        private bool isSucceededGuard()
        {
            if (!myThink.battleDirective.cancelAttack.isValidGuardDevise) return false;
            if (!myStatus.isStrikeDamaged || !myStatus.isTargetGuarded) return false;
            if (myStatus.isLostLeg) return false;

            return myStatus.isCancelTiming(CancelTimingType.Guarded);
        }

        private bool canCancelGuardBack()
        {
            if (!myThink.battleDirective.cancelAttack.isUseCancelSequence) return false;
            return myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.cancelAttack.rangeOverIn.y);
        }

        /// <summary>
        /// StrikeToGuard is always let through so that the guard hand-off requested in Run can
        /// replace this action. Other codes fall back to the base rule.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (next.No == (int)ActionID.StrikeToGuard) return true;
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            // Strike marks left from earlier are cleared before the counter begins.
            enemyActionController.clearStrikeMarked();

            MotionMgr.setBoolToMotionVariable(Em4000MotionHash.isTargetLeftSide, enemyActionController.isTargetLeftSide);

            // 正面から切り返し
            if (enemyThink.Target != null && MathEx.isFrontDeg(Owner.Transform, enemyThink.Target.Transform.Position))
            {
                return requestEasyAction(Em4000ActionTag.DamageCancelStrike);
            }

            // 背中側から切り返し
            return requestEasyAction(Em4000ActionTag.DamageCancelBackhand);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.DamageCancelStrike);
            param.Hashes.Add(Em4000ActionTag.DamageCancelBackhand);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(
                    arg.TagHash == Em4000ActionTag.DamageCancelStrike ? myThink.battleDirective.cancelAttack.counterHomingRate : myThink.battleDirective.cancelAttack.counterHomingRateToBack);

                // ガードした
                if (isSucceededGuard())
                {
                    myActionController.requestAction(new ActionCode((int)ActionID.StrikeToGuard));
                    // completed(false) only stops the marker and resets the counter. isActionEnd
                    // stays unset, and the StrikeToGuard request takes over.
                    completed(false);
                }
                // キャンセル後ろ下がりに移る
                else if (canCancelGuardBack())
                {
                    completed(true);
                }

                // This check runs after the guard and back-cancel branches every frame, whichever
                // of them fired.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };
        }

        public override void end()
        {
            base.end();
            completed(false);
        }

        private void completed(bool isSetActionEnd = true)
        {
            if (isSetActionEnd) isActionEnd = true;
            enemyActionController.endStrikeMarker();
            myActionController.battleCondition.counterStunValue = 0;
        }
    }
}
