/*
 * Starts a fade-in or fade-out on the blackout manager and keeps the action running until the
 * manager's FadeEndAction callback sets EndFade, which update then turns into notifyActionEnd. The
 * callback is registered in start before the fade request. It is removed either by the callback
 * itself or in end, so the handler is detached whether the fade finishes first or the action ends
 * first.
 */
using System;
using via.fsm;
using via;
using via.attribute;

namespace app.fsm
{
    public class RequestFadeInOut : via.fsm.Action
    {
        public enum FadeTypeEnum
        {
            FadeOut,
            FadeIn,  
        }

        /// <summary>
        /// Passed to setupFadeTime before either fade request, so it applies to both fade
        /// directions.
        /// </summary>
        public float FadeTime = 1.0f;
        public RequestFadeInOut.FadeTypeEnum FadeType;
        public BlackOutManager.FadeColorEnum Color;
        [DescriptionAttribute("イベントからの暗転リクエスト扱いにする")]
        public bool IsEventReq;
        private bool EndFade;

        public override void start(ActionArg arg)
        {
            EndFade = false;
            if (BlackOutManager.Instance == null)
            {
                return;
            }
            // Subscribing before the request means that a fade finishing during the request call
            // still reaches FadeEndFunc.
            BlackOutManager.Instance.FadeEndAction += this.FadeEndFunc;
            switch (FadeType)
            {
                case RequestFadeInOut.FadeTypeEnum.FadeIn:
                    BlackOutManager.Instance.setupFadeTime(this.FadeTime);
                    if (this.IsEventReq)
                    {
                        BlackOutManager.Instance.requestFadeIn_forEvent();
                    }
                    else
                    {
                        BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.FSMAction);
                    }
                    break;
                case RequestFadeInOut.FadeTypeEnum.FadeOut:
                    BlackOutManager.Instance.setupFadeTime(this.FadeTime);
                    if (this.IsEventReq)
                    {
                        // The event fade-out always uses black, so Color only affects the
                        // non-event fade-out path.
                        BlackOutManager.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);                       
                    }
                    else
                    {
                        BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.FSMAction, Color, false);
                    }
                    break;
                default:
                    // Only a value outside the defined enum reaches this branch. It skips the fade
                    // and lets the next update end the action.
                    EndFade = true;
                    break;
            }
            debug.infoLine("Request = " + FadeType + "  OwnerGameObject = " + arg.OwnerGameObject.Name);
        }

        public override void update(ActionArg arg)
        {
            if(EndFade)
            {
                arg.notifyActionEnd();
            }
        }

        public override void end(ActionArg arg)
        {
            if (BlackOutManager.Instance != null)
            {
                // When the delegate is already null, FadeEndFunc has already detached itself, so
                // there is nothing to remove.
                if (BlackOutManager.Instance.FadeEndAction != null)
                {
                    BlackOutManager.Instance.FadeEndAction -= this.FadeEndFunc;
                }
            }
        }

        public void FadeEndFunc()
        {
            if (BlackOutManager.Instance != null)
            {
                BlackOutManager.Instance.FadeEndAction -= this.FadeEndFunc;
            }
            EndFade = true;
        }
    }
}
