/*
 * Runs the bug-hole stun as start, loop and end states. start clears bEnd and times the loop from
 * the directive's StunTimeSec. It also saves IsLookTarget and turns it off, and end restores it
 * and resets motion play speed. Entering the end state shows a message from the BugHole_StunEnd
 * group. Only Dead may interrupt the stun before it finishes.
 */
using app.Em3100.Message;

namespace app
{
    namespace Em3100.Action
    {
        public class Stun : Base
        {
            private TinyTimer Timer = new TinyTimer();
            /// <summary>
            /// Holds MyStatus.IsLookTarget from start so end can put it back.
            /// </summary>
            private bool IsLookTarget;

            public override int ID { get { return (int)ActionNo.Stun; } }

            protected override void setupMessageList()
            {
                base.setupMessageList();

                // Only BugHole_StunEnd tags are used, and the no-argument setMessage in the Enter
                // handler draws from these.
                UseTagMessageList = Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.BugHole_StunEnd);
            }

            public override bool isPermitToNext(ActionCode next)
            {
                if (next.No == (int)ActionNo.Dead)
                {
                    return true;
                }
                return isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                RequestParam.TagHash    = Em3100ActionTag.BugHoleStun;
                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                IsAutoActionEnd = false;

                MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false, 0, false);

                Em3100Directive dir = MyThink.currentDirective;
                // Stun length comes from the current directive. For example, StunTimeSec 3 ends
                // the loop after 3 seconds.
                Timer.set(dir.bugHoleParam.StunTimeSec, false, TinyTimer.Mode.Up);

                // Save and restore happen only when MyStatus exists, and end checks for it the
                // same way.
                if (MyStatus != null)
                {
                    IsLookTarget            = MyStatus.IsLookTarget;
                    MyStatus.IsLookTarget   = false;
                }
            }

            public override void end()
            {
                base.end();

                if (MyStatus != null)
                {
                    MyStatus.IsLookTarget   = IsLookTarget;
                }

                // Resets motion play speed whenever the stun ends, including through Dead.
                MotionMgr.resetMotionPlaySpeed();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.BugHoleStun);
                param.Hashes.Add(Em3100Hash.MotionStateTag.StunStart);
                param.Hashes.Add(Em3100Hash.MotionStateTag.StunLoop);
                param.Hashes.Add(Em3100Hash.MotionStateTag.StunEnd);
                // Enter fires on the state change, so the message is set once per entry into
                // StunEnd.
                param.Enter = (MotionDelegate.HandlerArg arg) =>
                {
                    if (arg.TagHash == Em3100Hash.MotionStateTag.StunEnd)
                    {
                        setMessage();
                    }
                };
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (arg.TagHash == Em3100Hash.MotionStateTag.StunLoop)
                    {
                        // Raising bEnd lets the FSM move from StunLoop to StunEnd.
                        if (Timer.checkUpdate(false))
                        {
                            MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true, 0, false);
                        }
                    }
                    else if (arg.TagHash == Em3100Hash.MotionStateTag.StunEnd)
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
