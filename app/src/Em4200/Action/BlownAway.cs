/*
 * Drives a blown-away reaction as a chain of motion tags. request picks one start tag: the crawl
 * start when the leg is lost, a face-up or face-down start for the Down type, and the plain start
 * otherwise. Run moves each start tag to its matching end tag, either when the start motion ends
 * or earlier once landing is checked and ground is found. After an end tag, status flags decide
 * between a standup tag and ending the action. currentStep, reset by request, is shared by every
 * stepBlownAwayVariables call in the chain.
 */
namespace app.Em4200.Action
{
    public class BlownAway : Base
    {
        /// <summary>
        /// Compared against actionCode.Type in request only when the leg is intact; Down selects a
        /// face-up or face-down start tag, and any other value selects the plain start tag.
        /// </summary>
        public enum Type
        {
            Normal,
            Down,
        }

        public override int ID => 8;
        public override int Category => 3;
        /// <summary>
        /// Passed with currentStep to every stepBlownAwayVariables call; the normal and crawl start
        /// tags only advance to their end tag when that call returns true.
        /// </summary>
        readonly int maxSteps = 2;
        /// <summary>
        /// Passed by ref, so stepBlownAwayVariables can advance it; request sets it back to 0 so a
        /// new blow-away does not inherit the previous count.
        /// </summary>
        private int currentStep;

        public override bool request(ActionCode actionCode)
        {
            // 慣性ブレンドによるモーションの汚染を防ぐ
            MotionExtension.changeMotionAppToEmpty(motion, Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
            // IsAutoActionEnd is cleared next, so the action lasts until one of the Run branches
            // sets isActionEnd.
            currentStep = 0;
            IsAutoActionEnd = false;
            // バウンドまで実行できるように変数のセットを分けている
            enemyActionController.applyBlownAwayVariables();
            RequestParam.InterpolationFrame = 3;
            enemyActionController.lookAtController.forbid = false;
            // A lost leg takes precedence over actionCode.Type, so a Down request still gets the
            // crawl start.
            if (myStatus.isLostLeg)
            {
                return requestEasyAction(Em4200ActionTag.CrawlDamageBlownAwayStart);
            }
            else
            {
                if (actionCode.Type == (int)BlownAway.Type.Down)
                {
                    // Example: a Down request with faceDirection Upward gets
                    // BlownAwayFaceUpStartForDown; any other face direction gets
                    // BlownAwayFaceDownStartForDown.
                    return requestEasyAction(myActionController.battleCondition.faceDirection == EnemyActionController.FaceDirectionType.Upward ? Em4200ActionTag.BlownAwayFaceUpStartForDown : Em4200ActionTag.BlownAwayFaceDownStartForDown);
                }
                else
                {
                    return requestEasyAction(Em4200ActionTag.DamageBlownAwayStart);
                }
            }
        }

        /// <summary>
        /// All ten tags are registered, including the standup tags requested later in the chain, so
        /// these handlers keep running through every step.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4200ActionTag.Standup);
            param.Hashes.Add(Em4200ActionTag.CrawlStandup);
            param.Hashes.Add(Em4200ActionTag.DamageBlownAwayStart);
            param.Hashes.Add(Em4200ActionTag.DamageBlownAwayEnd);
            param.Hashes.Add(Em4200ActionTag.CrawlDamageBlownAwayStart);
            param.Hashes.Add(Em4200ActionTag.CrawlDamageBlownAwayEnd);
            param.Hashes.Add(Em4200ActionTag.BlownAwayFaceUpStartForDown);
            param.Hashes.Add(Em4200ActionTag.BlownAwayFaceUpEndForDown);
            param.Hashes.Add(Em4200ActionTag.BlownAwayFaceDownStartForDown);
            param.Hashes.Add(Em4200ActionTag.BlownAwayFaceDownEndForDown);
            param.Enter = (arg) =>
            {
                // 予定調和(沢山出てくるため)
                var node = motion.getHighestWeightMotionNode();
                if (node != null)
                {
                    // Motions whose name contains "em4000_" play at 0.8 speed and all others at 1;
                    // with no weighted node the speed is left unchanged.
                    motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
                }
                // Push-back is turned off on every tag entry and turned back on only for the four
                // start tags, so the end and standup tags always run without it.
                enemyActionController.setPushBackNormal(false);
                if (arg.TagHash == Em4200ActionTag.BlownAwayFaceUpStartForDown ||
                    arg.TagHash == Em4200ActionTag.BlownAwayFaceDownStartForDown ||
                    arg.TagHash == Em4200ActionTag.DamageBlownAwayStart ||
                    arg.TagHash == Em4200ActionTag.CrawlDamageBlownAwayStart)
                {
                    enemyActionController.setPushBackNormal(true);
                }
            };
            param.Run = (arg) =>
            {
                // Reset to 3 every frame so that a 5 set by an early landing cut does not carry
                // over into later requests.
                RequestParam.InterpolationFrame = 3;
                // When the motion has ended, each tag either advances or ends the action; before
                // that, only the four start tags can cut early to their end tag on landing.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    if (arg.TagHash == Em4200ActionTag.DamageBlownAwayStart)
                    {
                        // If this returns false, nothing is requested here and the action neither
                        // advances nor ends in this frame.
                        if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                        {
                            requestEasyAction(Em4200ActionTag.DamageBlownAwayEnd);
                            return;
                        }
                    }
                    // 地面を這いながら吹っ飛び終わったら別のモーションに遷移する
                    else if (arg.TagHash == Em4200ActionTag.CrawlDamageBlownAwayStart)
                    {
                        // When isNeedTransitionToNext is false, the whole action ends straight
                        // from the crawl start without playing the crawl end motion.
                        if (myStatus.isNeedTransitionToNext)
                        {
                            if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                            {
                                requestEasyAction(Em4200ActionTag.CrawlDamageBlownAwayEnd);
                                return;
                            }
                        }
                        else
                        {
                            isActionEnd = true;
                        }
                    }
                    else if (arg.TagHash == Em4200ActionTag.Standup || arg.TagHash == Em4200ActionTag.CrawlStandup)
                    {
                        // The standup motions are the last links in the chain, so their end
                        // finishes the action.
                        isActionEnd = true;
                    }
                    else if (arg.TagHash == Em4200ActionTag.BlownAwayFaceUpStartForDown)
                    {
                        // The face-up and face-down starts go to their end tag without consulting
                        // stepBlownAwayVariables.
                        requestEasyAction(Em4200ActionTag.BlownAwayFaceUpEndForDown);
                    }
                    else if (arg.TagHash == Em4200ActionTag.BlownAwayFaceDownStartForDown)
                    {
                        requestEasyAction(Em4200ActionTag.BlownAwayFaceDownEndForDown);
                    }
                    else if (arg.TagHash == Em4200ActionTag.DamageBlownAwayEnd ||
                        arg.TagHash == Em4200ActionTag.BlownAwayFaceUpEndForDown ||
                        arg.TagHash == Em4200ActionTag.BlownAwayFaceDownEndForDown)
                    {
                        // Example: DamageBlownAwayEnd ends with the leg intact, so Standup is
                        // requested, and its end later sets isActionEnd in the branch above.
                        if (myStatus.isLostLeg)
                            isActionEnd = true;
                        else
                            requestEasyAction(Em4200ActionTag.Standup);
                    }
                    else if (arg.TagHash == Em4200ActionTag.CrawlDamageBlownAwayEnd)
                    {
                        // The crawl end only leads to CrawlStandup when isNeedTransitionToStandup
                        // is set; otherwise the action ends lying down.
                        if (myStatus.isNeedTransitionToStandup)
                        {
                            requestEasyAction(Em4200ActionTag.CrawlStandup);
                        }
                        else
                        {
                            isActionEnd = true;
                        }
                    }
                }
                else
                {
                    // An early cut needs both isCheckLanding and ground found, and it blends in
                    // over 5 frames instead of 3.
                    if (arg.TagHash == Em4200ActionTag.BlownAwayFaceUpStartForDown)
                    {
                        if (myStatus.isCheckLanding)
                        {
                            if (enemyActionController.isFoundGround())
                            {
                                RequestParam.InterpolationFrame = 5;
                                requestEasyAction(Em4200ActionTag.BlownAwayFaceUpEndForDown);
                            }
                        }
                    }
                    else if (arg.TagHash == Em4200ActionTag.BlownAwayFaceDownStartForDown)
                    {
                        if (myStatus.isCheckLanding)
                        {
                            if (enemyActionController.isFoundGround())
                            {
                                RequestParam.InterpolationFrame = 5;
                                requestEasyAction(Em4200ActionTag.BlownAwayFaceDownEndForDown);
                            }
                        }
                    }
                    else if (arg.TagHash == Em4200ActionTag.DamageBlownAwayStart)
                    {
                        if (myStatus.isCheckLanding)
                        {
                            if (enemyActionController.isFoundGround())
                            {
                                // Unlike the face-up and face-down starts, this path also needs
                                // stepBlownAwayVariables to return true before it requests the end
                                // tag.
                                if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                                {
                                    RequestParam.InterpolationFrame = 5;
                                    requestEasyAction(Em4200ActionTag.DamageBlownAwayEnd);
                                }
                            }
                        }
                    }
                    // 地面を這いながら吹っ飛んでいる間、地面を見つけたら徐々に体制を立て直して立ち上さるためのモーションを再生する
                    else if (arg.TagHash == Em4200ActionTag.CrawlDamageBlownAwayStart)
                    {
                        if (myStatus.isCheckLanding)
                        {
                            if (enemyActionController.isFoundGround())
                            {
                                if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
                                {
                                    RequestParam.InterpolationFrame = 5;
                                    requestEasyAction(Em4200ActionTag.CrawlDamageBlownAwayEnd);
                                }
                            }
                        }
                    }
                }
            };
            // Ground alignment follows isNeedVerticalToGround on every frame while the leg is
            // intact, and Exit switches it off again; both steps are skipped when the leg is lost.
            param.LateRun = (arg) => {
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);
                }
            };
            param.Exit = (arg) => {
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(false);
                }
            };
        }
    }
}
