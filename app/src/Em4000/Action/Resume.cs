/*
 * Plays the get-up-from-floor motion at a speed rate taken from battleCondition. The action ends
 * when the motion finishes, or earlier when the player comes within resumeCancelRange or holds the
 * attack permit. completed sets isActionEnd and puts the motion speed back to 1.0, undoing the
 * rate set on Enter.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;
using via;

namespace app.Em4000.Action
{
    /// <summary>
    /// サスペンド(行動不能状態)から復帰
    /// </summary>
    public class Resume : Base
    {
        public override int ID
        {
            get { return (int)ActionID.Resume; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Neutral; }
        }

        private void completed()
        {
            isActionEnd = true;
            MotionExtension.setMotionSpeed(motion, 1.0f);
        }

        public override bool isPermitToNext(ActionCode next)
        {
            // No other action may interrupt until completed has set isActionEnd, so the get-up
            // cannot be cut off midway.
            return isActionEnd;
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            return requestEasyAction(Em4000ActionTag.ResumeFromFloor);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.ResumeFromFloor);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                // The speed set here is reset only in completed.
                MotionExtension.setMotionSpeed(motion, myActionController.battleCondition.resumeAnimationSpeedRate);
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }

                if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.basic.resumeCancelRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                {
                    completed();
                }
            };
        }
    }
}
