
/*
 * Plays the fire damage reaction as start, loop and end motion states. start clears the bEnd FSM
 * flag and starts a one-second timer. In the loop state, bEnd is raised once fire slip damage
 * stops or the timer expires. In the end state, the action finishes near the animation's end. Dead
 * and Stun may interrupt it at any time.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class FireDamage : Base
        {
            private TinyTimer ReactionTimer = new TinyTimer();
            /// <summary>
            /// Seconds the loop lasts at most while slip damage continues.
            /// </summary>
            private float ReactionTime = 1.0f;

            public override int ID { get { return (int)ActionNo.FireDamage; } }

            public override bool isPermitToNext(ActionCode next)
            {
                if (next.No == (int)ActionNo.Dead ||
                    next.No == (int)ActionNo.Stun)
                {
                    return true;
                }

                return isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                RequestParam.TagHash    = Em3100ActionTag.BugHoleFireDamage;
                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                IsAutoActionEnd = false;
                // bEnd is cleared first so the FSM stays in the loop until the handler raises it.
                MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false, 0, false);

                // The timer counts up from start. checkUpdate in the loop state reports when 1.0 s
                // has passed.
                ReactionTimer.set(ReactionTime, false, TinyTimer.Mode.Up);
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.BugHoleFireDamage);
                param.Hashes.Add(Em3100Hash.MotionStateTag.FireDamageStart);
                param.Hashes.Add(Em3100Hash.MotionStateTag.FireDamageLoop);
                param.Hashes.Add(Em3100Hash.MotionStateTag.FireDamageEnd);
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (arg.TagHash == Em3100Hash.MotionStateTag.FireDamageLoop)
                    {
                        // Either condition ends the loop. For example, if slip damage stops after
                        // 0.3 s the loop ends then, and if it continues the loop ends at 1.0 s.
                        if (!MyAction.IsFireSlipDamage || ReactionTimer.checkUpdate(false))
                        {
                            MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true, 0, false);
                        }
                    }
                    else if (arg.TagHash == Em3100Hash.MotionStateTag.FireDamageEnd)
                    {
                        if (SmoothAnim.isNearlyEndExecuting)
                        {
                            isActionEnd = true;
                        }
                    }
                };
            }
        }
    }
}
