/*
 * Plays a guard after a blocked strike and may turn it into a strike to the back. request leaves
 * auto end on, clears strike marks and starts StrikeGuard. Run homes at a speed chosen per tag. It
 * ends the action on a backward cancel, or it switches to StrikeForBack when the target lies
 * outside the front angle. The motion end also sets isActionEnd.
 */
using app;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 攻撃(streikeToStand)終了後のガード
    /// </summary>
    public class StrikeToGuard : Base
    {
        public override int ID
        {
            get { return (int)ActionID.StrikeToGuard; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Neutral; }
        }

        private bool canCancelGuardBack()
        {
            if (!myThink.battleDirective.guardDevise.isUseCancelSequence) return false;
            // The attack permit alone allows the cancel. Otherwise the player must be beyond
            // backCancelDistance.
            if (myStatus.isCancelTiming(CancelTimingType.HasAttackPermit)) return true;
            return myStatus.isCancelTiming(CancelTimingType.FarPlayer, myThink.battleDirective.guardDevise.backCancelDistance);
        }

        private bool canAttack(uint tagHash)
        {
            // Once StrikeForBack is playing, it is not requested again.
            if (tagHash == Em4000ActionTag.StrikeForBack) return false;
            // A target within backCancelToStrikeAngle of the front blocks the attack. Only a
            // target outside that angle, for example behind, leads to StrikeForBack.
            if (MathEx.isFrontDeg(Owner.Transform, enemyThink.Target.Transform.Position, myThink.battleDirective.guardDevise.backCancelToStrikeAngle)) return false;
            return true;
        }

        public override bool request(ActionCode actionCode)
        {
            // Auto end is turned on here, while the attack actions turn it off. Run still sets
            // isActionEnd itself.
            IsAutoActionEnd = true;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            enemyActionController.clearStrikeMarked();

            return requestEasyAction(Em4000ActionTag.StrikeGuard);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.StrikeGuard);
            param.Hashes.Add(Em4000ActionTag.StrikeForBack);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(
                    arg.TagHash == Em4000ActionTag.StrikeGuard ? myThink.battleDirective.guardDevise.backstepHomingSpeed : myThink.battleDirective.guardDevise.backCancelToStrikeHomingSpeed);

                // 後ろキャンセル
                if (canCancelGuardBack())
                {
                    isActionEnd = true;
                }
                // 攻撃へキャンセル
                else if (canAttack(arg.TagHash))
                {
                    requestEasyAction(Em4000ActionTag.StrikeForBack);
                }

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }
            };
        }
    }
}
