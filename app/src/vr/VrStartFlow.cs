/*
 * Enters VR through a phased flow. It pauses the menu, fades out, then requests 2D VR mode and the
 * VR mode start. On success it shows a cutin, returns to the title once the cutin closes, waits
 * for the title chapter to activate, fades in and reports success. On failure it fades in,
 * releases the pause and reports failure. Each VrManager update advances at most one phase.
 */
using System;
using via.attribute;
using via.gui;
using app.cutin;
using app.vr;

namespace app.vr
{
    public class VrStartFlow : VrFlowBase
    {
        enum Phase
        {
            FadeOut,
            Request,
            Success,
            SuccessCutin,
            Failed,
            FadeIn,
            ReturnTitle,
            End,
        }

        /// <summary>
        /// Set when the success cutin opens and polled in SuccessCutin.
        /// </summary>
        CutinHandle1Button CutinHandle;

        Phase phase;

        public override FlowType Type
        {
            get
            {
                return FlowType.Start;
            }
        }

        public override void startFlow()
        {
            base.startFlow();
            GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
            startFadeOut();
            phase = Phase.FadeOut;
        }

        public override void updateFlow()
        {
            base.updateFlow();

            switch(phase)
            {
                case Phase.FadeOut:
                    // Waits for the fade-end callback from the base class to clear IsFade.
                    if(IsFade)
                    {
                        break;
                    }
                    // 2D VR mode is requested before the VR start is requested.
                    VrSystemService.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                    requestStartVrMode();
                    phase = Phase.Request;
                    break;
                case Phase.Request:
                    // Success is checked before failure, so if both flags were set, the success
                    // path would win.
                    if(IsSuccessVrModeStart)
                    {
                        CutinHandle = MenuManager.Instance.openCutinTextClose(MsgID.Option_VR_Com2, false, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                        phase = Phase.SuccessCutin;
                        break;
                    }
                    if(IsFailedVrModeStart)
                    {
                        startFadeIn();
                        phase = Phase.Failed;
                    }
                    break;
                // Waits until the title chapter is active after returnTitleScene, which has
                // already released the menu pause for this path.
                case Phase.ReturnTitle:
                    if(IsSuccessReturnTitle) 
                    {
                        startFadeIn();
                        phase = Phase.FadeIn;
                    }
                    break;
                case Phase.SuccessCutin:
                    if(CutinHandle.MenuHandle.isClosed()) 
                    {
                        returnTitleScene();
                        phase = Phase.ReturnTitle;
                        MenuManager.Instance.closeAllMenu();
                        VrSystemService.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);//カットインは2DVR化しない
                        break;
                    }
                    break;
                case Phase.FadeIn:
                    if(IsFade)
                    {
                        break;
                    }
                    phase = Phase.Success;
                    break;

                // Reached one update after the fade-in ends. Setting IsEnd makes VrManager call
                // endFlow and drop this flow.
                case Phase.Success:
                    IsSuccess = true;
                    IsEnd = true;
                    phase = Phase.End;
                    break;

                // The failure path releases the menu pause itself because returnTitleScene never
                // runs on it.
                case Phase.Failed:
                    if(!IsFade)
                    {
                        GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
                        IsFailed = true;
                        phase = Phase.End;
                        IsEnd = true;
                    }
                    break;
            }
        }
        /// <summary>
        /// Defers to the base, which removes the fade handler, stops 2D VR mode again and sets
        /// IsEnd.
        /// </summary>
        public override void endFlow()
        {
            base.endFlow();
        }
    }

}
