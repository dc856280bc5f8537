/*
 * Plays the Notice reaction as a neutral action, after snapping the damage and guard layers to
 * empty with zero ease-out frames. Enter turns off normal push-back. Run ends the action early
 * only when the notice directive enables its cancel sequence and either the player is within
 * nearPlayerRange or holds the attack permit.
 */
using app;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 敵を多分認識した時のリアクション
    /// </summary>
    public class Notice : Base
    {
        public override int ID
        {
            get { return (int)ActionID.Notice; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Neutral; }
        }

        public override bool request(ActionCode actionCode)
        {
            // Zero ease-out frames empty the layers at once instead of blending them out.
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, 0);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, 0);

            return requestEasyAction(Em4000ActionTag.Notice);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.Notice);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                // プレイヤーが近いか攻撃権を持っていたら抜ける
                if (myThink.battleDirective.notice.isUseCancelSequence)
                {
                    // Either condition ends the action. The motion end is not checked in this
                    // handler.
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.notice.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        isActionEnd = true;
                    }
                }
            };
        }
    }
}
