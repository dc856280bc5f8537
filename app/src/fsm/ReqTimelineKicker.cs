/*
 * Kicks the TimeLineKicker component on a resolved target object once. It then either ends right
 * away or checks on each update until the timeline reports its end. Start and update share
 * mainProc, and IsExecute records whether the kick has been sent, so later passes only check for
 * the end.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    public class ReqTimelineKicker : via.fsm.Action
    {
        [DescriptionAttribute("対象オブジェクト")]
        public ObjectSet GameObjSet = new ObjectSet();
        [DescriptionAttribute("Timelineの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;
        /// <summary>
        /// Reset in start so that a re-entered action kicks the timeline again instead of only
        /// waiting.
        /// </summary>
        bool IsExecute;
        public override void start(ActionArg arg)
        {
            IsExecute = false;
            mainProc(arg);
        }

        public override void update(ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            mainProc(arg);
        }

        private void mainProc(ActionArg arg)
        {
            // The target is not resolved yet, so the same pass is tried again on the next update.
            if (!GameObjSet.update())
            {
                return;
            }
            TimeLineKicker timeline = GameObjSet.obj.getComponent<TimeLineKicker>();
            if(timeline != null)
            {
                if(!IsExecute)
                {
                    timeline.requestKick();
                    IsExecute = true;
                    if (NoWaitActionEnd)
                    {
                        arg.notifyActionEnd();
                        return;
                    }
                }
                else
                {
                    if (timeline.isEndTimeline())
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }
    }
}
