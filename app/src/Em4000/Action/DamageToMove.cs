/*
 * Runs the DamageCancelMove motion as a stun-category action. request fades the damage and guard
 * layers out and starts the tag. Enter turns off normal push-back. Run steers toward the move
 * direction each frame and ends the action when the motion finishes, or, if the directive enables
 * the cancel sequence, when the near-player-with-attack-permit timing is met within
 * cancelMoveRange.y.
 */
using app;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 敵とダメージを受けた時の移動
    /// </summary>
    public class DamageToMove : Base
    {
        public override int ID
        {
            get { return (int)ActionID.DamageToMove; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Stun; }
        }

        public override bool request(ActionCode actionCode)
        {
            // Auto end is turned off here, and Run sets isActionEnd itself when the motion ends or
            // the cancel fires.
            IsAutoActionEnd = false;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            return requestEasyAction(Em4000ActionTag.DamageCancelMove);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.DamageCancelMove);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(myThink.battleDirective.movement.cancelMoveHomingSpeed);

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }

                // Either this check or the motion-end check above is enough to end the action, and
                // both may fire in the same frame.
                if (myThink.battleDirective.cancelAttack.isUseCancelSequence &&
                    myStatus.isCancelTiming(CancelTimingType.NearPlayerHasAttackPermit, myThink.battleDirective.movement.cancelMoveRange.y))
                {
                    isActionEnd = true;
                }
            };
        }
    }
}
