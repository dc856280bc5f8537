/*
 * Runs the enemy's blown-away reaction as a small chain of motion tags. request clears the damage
 * layer and resets the step counter. It then starts the blown-away state and opens with either the
 * down variant or the airborne start tag. Run moves between tags in three cases: when a motion
 * ends, when landing is found during the start tag, or when the move-cancel check passes.
 * Automatic ending is switched off, so only the Standup tag ends the action. currentStep is shared
 * between request and Run, which is why request resets it each time.
 */
using via;
using via.motion;
using app;

namespace app.Em4100.Action
{
    public class BlownAway : Base
    {

        /// <summary>
        /// request reads this from actionCode.Type: Down opens with BlownAwayForDown, and any other
        /// value opens with DamageBlownAwayStart.
        /// </summary>
        public enum Type
        {
            Normal,
            Down,
        }

        public override int ID
        {
            get { return 14; }
        }

        public override int Category
        {
            get { return 3; }
        }

        /// <summary>
        /// Passed by ref to stepBlownAwayVariables, which may advance it. Zeroed in request so each
        /// new blow counts from the start.
        /// </summary>
        int currentStep;
        /// <summary>
        /// The limit handed to stepBlownAwayVariables with currentStep. The start tag gives way to
        /// DamageBlownAwayEnd only when that call returns true.
        /// </summary>
        int maxSteps = 2;

        /// <summary>
        /// True if either near-player cancel timing holds. Both checks use the y component of the
        /// directive's cancelMoveRange, and the second also covers the case with an attack permit.
        /// </summary>
        bool canCancelToMove()
        {
            if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.movement.cancelMoveRange.y))
            {
                return true;
            }
            if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayerHasAttackPermit, myThink.battleDirective.movement.cancelMoveRange.y))
            {
                return true;
            }
            return false;
        }

        public override bool request(ActionCode actionCode)
        {
            motion.changeMotionAppToEmpty(Em4100ActionController.damageLayerNo, Em4100ActionController.damageEaseoutFrame);

            IsAutoActionEnd = false;
            currentStep = 0;

            // 吹っ飛ばし状態を開始
            enemyActionController.applyBlownAwayVariables();
            // ブレンドさせる
            RequestParam.InterpolationFrame = 3;

            if (actionCode.Type == (int)Type.Down)
            {
                // The down variant skips the airborne start and end tags and goes straight on to
                // Standup when its motion ends.
                return requestEasyAction(Em4100ActionTag.BlownAwayForDown);
            }

            return requestEasyAction(Em4100ActionTag.DamageBlownAwayStart);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.DamageBlownAwayStart);
            param.Hashes.Add(Em4100ActionTag.DamageBlownAwayEnd);
            param.Hashes.Add(Em4100ActionTag.BlownAwayForDown);
            param.Hashes.Add(Em4100ActionTag.Standup);

            param.Enter = (arg) =>
            {
                // Push-back is cleared on entry to every tag and turned back on only for
                // DamageBlownAwayStart, so the landing, down and standup stages run without it.
                enemyActionController.setPushBackNormal(false);

                if (arg.TagHash == Em4100ActionTag.DamageBlownAwayStart)
                {
                    enemyActionController.setPushBackNormal(true);
                }
            };

            param.Run = (arg) =>
            {
                // Set again every frame so that tag changes requested below also blend over 3
                // frames.
                RequestParam.InterpolationFrame = 3;

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    if(arg.TagHash == Em4100ActionTag.DamageBlownAwayStart)
                    {
                        // Even after the start motion ends, the switch to the landing tag waits
                        // until the step call returns true.
                        if(myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                        {
                            requestEasyAction(Em4100ActionTag.DamageBlownAwayEnd);
                        }
                    }
                    else if (arg.TagHash == Em4100ActionTag.Standup)
                    {
                        isActionEnd = true;
                    }
                    else if (arg.TagHash == Em4100ActionTag.BlownAwayForDown)
                    {
                        requestEasyAction(Em4100ActionTag.Standup);
                    }
                    else if (arg.TagHash == Em4100ActionTag.DamageBlownAwayEnd)
                    {
                        requestEasyAction(Em4100ActionTag.Standup);
                    }
                }
                else
                {
                    // The airborne motion can be cut short: once the landing check is on and
                    // ground is found, the same step gate decides whether to land now.
                    if (arg.TagHash == Em4100ActionTag.DamageBlownAwayStart &&
                        myStatus.isCheckLanding && enemyActionController.isFoundGround())
                    {
                        if(myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                        {
                            requestEasyAction(Em4100ActionTag.DamageBlownAwayEnd);
                        }
                    }
                }

                // 移動キャンセル
                if (canCancelToMove())
                {
                    // The move cancel only shortcuts the down, landing and standup stages.
                    // DamageBlownAwayStart is not listed here, so the airborne part cannot be
                    // cancelled into movement.
                    if (arg.TagHash == Em4100ActionTag.Standup)
                    {
                        isActionEnd = true;
                    }
                    else if (arg.TagHash == Em4100ActionTag.BlownAwayForDown)
                    {
                        requestEasyAction(Em4100ActionTag.Standup);
                    }
                    else if (arg.TagHash == Em4100ActionTag.DamageBlownAwayEnd)
                    {
                        requestEasyAction(Em4100ActionTag.Standup);
                    }
                }
            };
        }
    }
}
