/*
 * Runs a pursuit slash as an attack action. request clears old strike marks, switches the blade to
 * Pursuit and starts the tag, and Enter starts the strike marker. Run homes at
 * slashPursuit.homingSpeed and finishes on the motion end or, when enabled, when the player is
 * within nearPlayerRange or holds the attack permit. completed stops the marker and returns the
 * blade to Default. end calls completed with false, so both are restored even when another action
 * cuts this one off.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 追いかけ斬り
    /// </summary>
    public class SlashPursuit : Base
    {
        public override int ID
        {
            get { return (int)ActionID.SlashPursuit; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, 0);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, 0);

            enemyActionController.clearStrikeMarked();
            // The blade stays in Pursuit until completed requests Default.
            myActionController.myBladeController.request(Em4000BladeController.Type.Pursuit);

            return requestEasyAction(Em4000ActionTag.SlashPursuit);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.SlashPursuit);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(myThink.battleDirective.slashPursuit.homingSpeed);

                // プレイヤーが近いか攻撃権を持っていたら抜ける
                if (myThink.battleDirective.slashPursuit.isUseCancelSequence)
                {
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.slashPursuit.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        // The motion-end check below may call completed again in the same frame,
                        // and its resets simply repeat.
                        completed();
                    }
                }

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

        /// <summary>
        /// end passes false, since the action is already stopping there and only the marker and
        /// blade need resetting.
        /// </summary>
        private void completed(bool isSetActionEnd = true)
        {
            enemyActionController.endStrikeMarker();
            myActionController.myBladeController.request(Em4000BladeController.Type.Default);
            if (isSetActionEnd) isActionEnd = true;
        }
    }
}
