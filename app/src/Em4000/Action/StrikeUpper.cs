/*
 * Runs one upward strike: request clears the damage and guard layers and old strike marks, then
 * asks for the StrikeUpper tag, and Enter starts the strike marker. Each Run frame homes toward
 * the move direction, then completes early on a near player or attack permission when the
 * directive's cancel switch is on, and completes at motion end. Every exit goes through completed,
 * which stops the marker, and end() also calls it on interruption.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 上面攻撃アクション
    /// </summary>
    public class StrikeUpper : Base
    {
        public override int ID
        {
            get { return (int)ActionID.StrikeUpper; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        /// <summary>
        /// Same layer ease-out frames as Strike, unlike the zero-frame cuts in Thrust and SlashTry.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            // With auto end off, the action lasts until a Run path calls completed.
            IsAutoActionEnd = false;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            // Clearing here means the marker started on Enter sees only this strike's hits.
            enemyActionController.clearStrikeMarked();

            return requestEasyAction(Em4000ActionTag.StrikeUpper);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.StrikeUpper);

            // Marker runs from Enter until completed.
            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(myThink.battleDirective.strikeUpper.homingSpeed);

                // プレイヤーが近いか攻撃権を持っていたら抜ける
                if (myThink.battleDirective.strikeUpper.isUseCancelSequence)
                {
                    // Near player or attack permission ends the strike early.
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.strikeUpper.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        completed();
                    }
                }

                // Checked after the cancel, so one frame can call completed twice; that only sets
                // the flag and stops the marker again.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };
        }

        public override void end()
        {
            base.end();
            // False keeps an interrupted strike from flagging itself finished while still stopping
            // the marker.
            completed(false);
        }

        /// <summary>
        /// No blade change, so this strike leaves the blade state as it was.
        /// </summary>
        private void completed(bool isSetActionEnd = true)
        {
            if (isSetActionEnd) isActionEnd = true;
            enemyActionController.endStrikeMarker();
        }
    }
}
