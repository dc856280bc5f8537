/*
 * Provides the shared machinery for a VR transition flow that VrManager drives with startFlow,
 * then updateFlow each frame, then endFlow. Subclasses poll flags instead of waiting on calls.
 * IsFade is set when a fade is requested and cleared by the fade-end callback. The start and stop
 * result flags are set by VrSystemService callbacks, and each callback unsubscribes itself.
 * endFlow removes the fade handler, requests the 2D VR mode stop and sets IsEnd.
 */
using System;
using via;
using via.attribute;
using via.physics;
using app.vr;

namespace app.vr
{
    public abstract class VrFlowBase
    {
        public enum FlowType
        {
            Start,
            Stop,
            Error,
            FirstBoot,
            SecondBoot,
        }
        public abstract FlowType Type
        {
            get;
        }

        /// <summary>
        /// VrManager polls IsEnd after each updateFlow. When it is true, VrManager calls endFlow
        /// and drops the flow.
        /// </summary>
        public bool IsSuccess { get; set; }
        public bool IsFailed { get; set; }
        public bool IsEnd { get; set; }
        /// <summary>
        /// True from startFadeIn or startFadeOut until onFadeEndFunc runs. Subclass phases wait on
        /// it before moving on.
        /// </summary>
        protected bool IsFade { get; set; }

        /// <summary>
        /// Each of these is set by its callback below. requestStartVrMode clears the start pair
        /// before it subscribes, so an earlier request's result is not read.
        /// </summary>
        protected bool IsSuccessVrModeStart { get; set; }
        protected bool IsSuccessVrModeStop { get; set; }
        protected bool IsFailedVrModeStart { get; set; }

        /// <summary>
        /// True only when the current chapter is Title and that chapter reports active. Flows use
        /// it to wait for the load that returnTitleScene requests.
        /// </summary>
        protected bool IsSuccessReturnTitle
        {
            get
            {
                if(GameManager.Instance.CurrentChapter == GameManager.ChapterNo.Title
                   && GameManager.Instance.isChapterActivate())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Overrides must call base. Without the handler registered, IsFade stays true after a
        /// fade, and any phase waiting on it stalls.
        /// </summary>
        public virtual void startFlow()
        {
            if(BlackOutManager.Instance != null)
            {
                BlackOutManager.Instance.FadeEndAction += onFadeEndFunc;
            }
        }
        public virtual void updateFlow()
        {
        }
        /// <summary>
        /// Also called by VrManager when a new flow replaces an unfinished one, so cleanup does not
        /// depend on the flow reaching its own end.
        /// </summary>
        public virtual void endFlow()
        {
            if(BlackOutManager.Instance != null)
            {
                BlackOutManager.Instance.FadeEndAction -= onFadeEndFunc;
            }
            VrSystemService.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
            IsEnd = true;
        }

        /// <summary>
        /// setupFadeTime runs first so the request uses the given duration. The default path uses
        /// the VrModeChange request type, which is the one whose completion clears IsFade.
        /// </summary>
        protected void startFadeIn(bool forceFadeIn = false, float fadeTime = 1.0f)
        {
            IsFade = true;
            BlackOutManager.Instance.setupFadeTime(fadeTime);
            if(forceFadeIn)
            {
                BlackOutManager.Instance.requestFadeIn_forEvent();
            }
            else
            {

                BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.VrModeChange);
            }
        }

        protected void startFadeOut(float fadeTime = 1.0f)
        {
            IsFade = true;
            BlackOutManager.Instance.setupFadeTime(fadeTime);
            BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.VrModeChange);
        }

        /// <summary>
        /// Both handlers are subscribed because only one of them fires. Each handler removes both,
        /// so no subscription is left behind.
        /// </summary>
        protected void requestStartVrMode()
        {
            IsSuccessVrModeStart = false;
            IsFailedVrModeStart = false;

            VrSystemService.Instance.onVrModeStartSuccess += onSuccessVrModeStartFunc;
            VrSystemService.Instance.onVrModeStartFailed += onFailedVrModeStartFunc;
            VrManager.Instance.requestStartVrMode();
        }
        /// <summary>
        /// Only the stop-success handler is subscribed, and it removes itself when it fires.
        /// </summary>
        protected void requestStopVrMode()
        {
            IsSuccessVrModeStart = false;
            IsFailedVrModeStart = false;
            VrSystemService.Instance.onVrModeStopSuccess += onSuccessVrModeStopFunc;
            VrManager.Instance.requestStopVrMode();
        }


        /// <summary>
        /// Sets the Wwise state from IDs derived from the two name strings, clears the game pause
        /// and the menu pause request, then asks for the title load. Completion is observed through
        /// IsSuccessReturnTitle.
        /// </summary>
        protected void returnTitleScene()
        {
            var chapterName = "LD_CHAPTER_1";
            var stateName = "DEFAULT";

            uint wwiseChapterId = via.wwise.WwiseDriver.getIdFromString(chapterName);
            uint wwiseStateId = via.wwise.WwiseDriver.getIdFromString(stateName);
            via.wwise.WwiseManager.setStateWithSave(wwiseChapterId, wwiseStateId);

            GameManager.Instance.IsPause = false;
            GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
            SaveDataManager.Instance.loadFileTitleRequest();
        }

        //RequestType.VrModeChangeが終わったらコールバックが呼ばれる
        public void onFadeEndFunc()
        {
            IsFade = false;
        }
        public void onVrModeStatusChange(via.hid.hmd.Morpheus.VrModeStatus status)
        {
        }

        public void onSuccessVrModeStartFunc()
        {
            //これ入れないと_Failedが登録削除されずに残ってしまう
            VrSystemService.Instance.onVrModeStartSuccess -= onSuccessVrModeStartFunc;
            VrSystemService.Instance.onVrModeStartFailed -= onFailedVrModeStartFunc;
            IsSuccessVrModeStart = true;
        }
        public void onFailedVrModeStartFunc()
        {
            //これ入れないと_Successが登録削除されずに残ってしまう
            VrSystemService.Instance.onVrModeStartSuccess -= onSuccessVrModeStartFunc;
            VrSystemService.Instance.onVrModeStartFailed -= onFailedVrModeStartFunc;
            IsFailedVrModeStart = true;
        }
        /// <summary>
        /// Unsubscribes itself so repeated stop requests do not stack handlers.
        /// </summary>
        public void onSuccessVrModeStopFunc()
        {
            VrSystemService.Instance.onVrModeStopSuccess -= onSuccessVrModeStopFunc;
            IsSuccessVrModeStop = true;
        }

    }
}
