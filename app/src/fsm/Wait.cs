/*
 * FSM action that waits a randomized time and then either ends or, in FlagSet mode, sets a global
 * bool flag and stops counting without ending itself.
 */
using System;
using app.fsm;

namespace app.fsm
{
    [via.attribute.FsmDisplayName("Wait Time={Time} Random={RandamMax}")]
    [via.attribute.DisplayName("appFsm.Wait")]
    public class Wait : via.fsm.Action
    {
        public enum WaitTypeEnum
        {
            Normal,
            FlagSet,
        }

        public float Time = 0f;
        public float RandamMax = 0f;
        public WaitTypeEnum WaitType;

        
        [via.attribute.Description("チェック結果をセットするフラグ")]
        [via.attribute.GlobalUserDataId]
        public Guid SetFlag = System.Guid.Empty;

        private float _calcTime;
        private bool setFlag;

        public override void start(via.fsm.ActionArg arg)
        {
            // Duration is Time plus genF32() scaled by RandamMax; e.g. Time 2, RandamMax 1 and a
            // draw of 0.25 give 2.25 seconds.
            _calcTime = via.random.genF32() * RandamMax + Time;
            setFlag = false;
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (setFlag) { return; }
            // Counts down by elapsed seconds each frame; with Time and RandamMax both 0 the first
            // update finishes the wait.
            _calcTime -= 1f * via.Application.ElapsedSecond;
            if (_calcTime <= 0f)
            {
                switch (WaitType)
                {
                    case WaitTypeEnum.Normal:
                        arg.notifyActionEnd();
                        break;
                    case WaitTypeEnum.FlagSet:
                        if(SetFlag != System.Guid.Empty)
                        {
                            GameManager.setFsmGlobalBoolValueId(SetFlag, true, GameManager.getUserVariablesHub(arg));
                        }
                        // setFlag halts later updates, so the flag is written once and the action
                        // stays running until the FSM leaves it; an empty SetFlag id still halts
                        // the countdown.
                        setFlag = true;
                        break;
                    default:
                        break;
                }
            }
        }

    }
}
