/*
 * Waits until Em3100Think reports the configured ThinkState, then ends the action. It also ends
 * once TimeoutSec seconds of updates have passed, whichever comes first. A TimeoutSec of zero or
 * less, including the default -1, waits without limit.
 */
using via.attribute;
using via.behaviortree;
using via.fsm;
using via.userdata;
using via;

namespace app.fsm
{
    /******************************

    ThinkStateが遷移するまで待つAction(汎用性なし)

    ******************************/

    public class Em3100WaitThinkState : Em3100FsmActionBase
    {
        #region param
        [DescriptionAttribute("このThinkStateになるまで待つ")]
        [DataMemberAttribute]
        Em3100.ThinkState TargetThinkState;

        [DescriptionAttribute("タイムアウト(sec)")]
        [DataMemberAttribute]
        float TimeoutSec = -1.0f;
        #endregion

        #region field
        float Time;
        #endregion

        #region method
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            // Reset on each start, so a reused action gets a fresh timeout.
            this.Time = 0.0f;
        }

        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (this.Think.currentThinkType == this.TargetThinkState)
            {
                arg.notifyActionEnd();
                return;
            }

            // TimeoutSec <= 0 だったらTimeoutしない
            if (this.TimeoutSec <= 0.0f)
                return;

            // Adds each frame's elapsed seconds. Example: with TimeoutSec 2 and 0.5-second steps,
            // the action ends on the fourth update that does not match.
            this.Time += Application.ElapsedSecond;
            if (this.Time >= this.TimeoutSec)
                arg.notifyActionEnd();

        }
        #endregion
    }

} //end namespace app.fsm
