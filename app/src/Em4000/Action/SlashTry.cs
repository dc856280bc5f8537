/*
 * Plays a trial slash with the blade switched to its SlashTry form. request drops the damage and
 * guard layers, clears old strike marks and sets the blade. Enter starts the strike marker, and
 * each Run homes toward the move direction. A marked strike on an unguarded target grapples with
 * variant 2; otherwise the cancel sequence may end the slash, and motion end always does.
 * completed stops the marker and returns the blade to Default.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 試し斬り
    /// </summary>
    public class SlashTry : Base
    {
        public override int ID
        {
            get { return (int)ActionID.SlashTry; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            // An ease-out of 0 drops both layers at once instead of fading them out over frames.
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, 0);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, 0);

            enemyActionController.clearStrikeMarked();
            // Blade is set to SlashTry for the whole motion and reset in completed.
            myActionController.myBladeController.request(Em4000BladeController.Type.SlashTry);

            return requestEasyAction(Em4000ActionTag.SlashTry);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.SlashTry);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                // Homing speed comes from the slashTry directive and is applied every Run.
                updateHomingToMoveDirection(myThink.battleDirective.slashTry.homingSpeed);

                // プレイヤーを食べる状態に遷移
                if (enemyActionController.isStrikeMarked() && !enemyActionController.isStrikedTargetGuarded() && enemyActionController.isTransitionToGrapple())
                {
                    // Grapple needs three conditions: a strike mark, a target that did not guard,
                    // and a permitted grapple transition. Variant 2 is passed here.
                    myActionController.successAttackToGrapple(2);
                    completed();
                }
                // プレイヤーが近いか攻撃権を持っていたら抜ける
                else if (myThink.battleDirective.slashTry.isUseCancelSequence)
                {
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.slashTry.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        completed();
                    }
                }

                // This check runs after either branch, so the motion ending always finishes the
                // action.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };
        }

        public override void end()
        {
            base.end();
            // end() resets the marker and blade through completed but does not set isActionEnd.
            completed(false);
        }

        private void completed(bool isSetActionEnd = true)
        {
            // Marker stop and blade reset happen on every exit path, including end().
            enemyActionController.endStrikeMarker();
            myActionController.myBladeController.request(Em4000BladeController.Type.Default);
            // With false, only the cleanup runs and the end flag is untouched.
            if (isSetActionEnd) isActionEnd = true;
        }
    }
}
