/*
 * Runs the VR mode flows as per-frame state machines on VrFlowBase: startFlow sets the first step,
 * then updateFlow is called repeatedly and advances at most one phase per call. updateFlow polls
 * flags from the base (IsFade, the VR start and stop results, IsSuccessReturnTitle) and the
 * handles of the cut-ins it opened, so each flow only moves on when an outside process reports
 * back. The stop flow leaves VR and returns to the title, the error flows try to restart VR after
 * an interruption, and the boot flows ask the player whether to use VR. Every flow finishes by
 * setting IsSuccess or IsFailed in the same update as IsEnd, then idles.
 */
using via;
using via.hid;
using via.navigation;
using via.render;
using via.storage.saveService;
using via.wwise;
using app;
using app.cutin;
using via.storage;

namespace app.vr
{
    /// <summary>
    /// Leaves VR mode in a fixed order: menu pause, 1-second fade-out, switch to 2D, stop VR,
    /// return to the title scene, close menus, 0.5-second fade-in, then success. No phase sets
    /// IsFailed, so if the stop or the title return never reports success, the flow keeps waiting
    /// in that phase.
    /// </summary>
    public class VrStopFlow : VrFlowBase
    {
        /// <summary>
        /// startFlow sets the same first step again, so the initializer and startFlow agree on
        /// where the flow begins.
        /// </summary>
        private Phase phase = Phase.FadeOut;

        public override FlowType Type => FlowType.Stop;

        public override void startFlow()
        {
            base.startFlow();

            // The pause is requested before the fade starts, and nothing in this flow releases it.
            GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
            startFadeOut(1f);

            phase = Phase.FadeOut;
        }

        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.FadeOut:
                    {
                        // Nothing else happens until the fade-out has finished, so the 2D switch
                        // and the stop request are both sent after the screen has gone dark.
                        if (!IsFade)
                        {
                            VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                            requestStopVrMode();
                            phase = Phase.Request;
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        // Polled every update; the title return is requested only after the base
                        // reports that VR mode has stopped.
                        if (IsSuccessVrModeStop)
                        {
                            returnTitleScene();
                            phase = Phase.ReturnTitle;
                        }
                    }
                    break;
                case Phase.ReturnTitle:
                    {
                        // Menus are closed only once the title scene is ready, and before the
                        // fade-in, so none is left open when the screen comes back.
                        if (IsSuccessReturnTitle)
                        {
                            MenuManager instance = SingletonBehavior<MenuManager>.Instance;
                            instance.closeAllMenu();
                            startFadeIn(true, 0.5f);
                            phase = Phase.FadeIn;
                        }
                    }
                    break;
                case Phase.FadeIn:
                    {
                        if (!IsFade)
                        {
                            phase = Phase.Success;
                        }
                    }
                    break;
                // Success, IsEnd and End are set in one update; later updates reach the default
                // branch and do nothing.
                case Phase.Success:
                    IsSuccess = true;
                    phase = Phase.End;
                    IsEnd = true;
                    break;
                default:
                    // 何もしない
                    break;
            }
            
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        /// <summary>
        /// The declaration order differs from the run order, which is FadeOut, Request,
        /// ReturnTitle, FadeIn, Success, End; only the names matter to the switch.
        /// </summary>
        private enum Phase
        {
            FadeOut,
            Request,
            Success,
            FadeIn,
            ReturnTitle,
            End,
        }
    }

    /// <summary>
    /// Recovers after VR mode is interrupted: it opens the pause menu in gameplay scenes, fades
    /// out, switches to 2D and requests VR start. When a start fails, a yes/no cut-in asks whether
    /// to retry; Select1 retries, any other answer opens a confirmation whose Select1 returns to
    /// the title and whose other answer goes back to the retry question. After the final fade-in,
    /// the result is taken from IsVrModeValid, so a title return ends as Failed unless VR has
    /// become valid by then.
    /// </summary>
    public class VrErrorFlow : VrFlowBase
    {
        private Phase phase = Phase.FadeOut;

        public override FlowType Type => FlowType.Error;

        /// <summary>
        /// Holds whichever yes/no cut-in is open at the moment; it is reassigned each time a new
        /// question opens, and the Retry and CancelCutin phases read its result once it has closed.
        /// </summary>
        CutinHandle2Choice CutinHandle = null;

        public override void startFlow()
        {
            base.startFlow();

            via.debug.infoLine("[VR]VRモード中断フローを開始");
            {
                // The pause menu opens only in a gameplay scene; in other scenes the flow goes
                // straight to the fade-out.
                if (SingletonBehavior<GameManager>.Instance.isGamePlayableScene())
                {
                    MenuManager instance = SingletonBehavior<MenuManager>.Instance;
                    instance.openPauseMenu(PauseMenu.ModeDef.Normal);
                }

                startFadeOut(1f);

                phase = Phase.FadeOut;
            }
        }
        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.FadeOut:
                    {
                        if (!IsFade)
                        {
                            // The 2D switch comes before the start request; its matching
                            // requestStop2DVrMode is sent only when VR becomes valid or when the
                            // title scene is ready.
                            VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                            via.debug.infoLine("[VR]VRモードが中断されたので再試行します");
                            via.debug.infoLine("[VR]再試行カットインを開きます");
                            requestStartVrMode();
                            phase = Phase.Request;
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        // Both the start report and IsVrModeValid are needed. If the start reports
                        // success but VR is not valid, and no failure is reported, neither branch
                        // runs and the flow keeps waiting here.
                        if (IsSuccessVrModeStart && VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に成功しました");
                            startFadeIn(false, 1f);
                            phase = Phase.FadeIn;
                            // 2D mode is released in the same update that the fade-in begins.
                            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                        }
                        else if(IsFailedVrModeStart)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に失敗しました");
                            via.debug.infoLine("[VR]再試行カットインを開きます");
                            // Opens the retry question, which the Retry phase then polls.
                            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st2, true, false, CutinMenu.Category.VR, 0, true, null);
                            phase = Phase.Retry;
                        }

                    }
                    break;
                case Phase.Retry:
                    {
                        // VR can become valid while the question is still open; the flow then
                        // moves on without waiting for an answer and does not close the cut-in
                        // itself.
                        if(VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に成功しました");
                            startFadeIn(false, 1f);
                            phase = Phase.FadeIn;
                            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                        }
                        else if(CutinHandle.MenuHandle.isClosed())
                        {
                            // Only Select1 retries the start; any other result leads to the
                            // give-up confirmation.
                            if(CutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
                            {
                                requestStartVrMode();
                                phase = Phase.Request;
                            }
                            else
                            {
                                CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_Confirm4, true, false, CutinMenu.Category.VR, 0, true, null);
                                phase = Phase.CancelCutin;
                            }
                        }
                    }
                    break;
                case Phase.CancelCutin:
                    {
                        if (CutinHandle.MenuHandle.isClosed())
                        {
                            // Select1 confirms giving up; any other result reopens the retry
                            // question, so the player can move back and forth between the two
                            // questions for as long as they like.
                            if (CutinHandle.Result == CutinHandle2Choice.ResultDef.Select1){
                                phase = Phase.RequestStop;
                            }
                            else
                            {
                                CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st2, true, false, CutinMenu.Category.VR, 0, true, null);
                                phase = Phase.Retry;
                            }
                        }
                    }
                    break;
                case Phase.RequestStop:
                    {
                        // This phase lasts a single update: it requests the title scene and moves
                        // on without waiting for the result.
                        returnTitleScene();
                        phase = Phase.ReturnTitle;
                    }
                    break;
                case Phase.ReturnTitle:
                    {
                        // 2D mode is released here too, so every path that reaches FadeIn sends
                        // exactly one stop request for the 2D switch.
                        if (IsSuccessReturnTitle)
                        {
                            MenuManager instance = SingletonBehavior<MenuManager>.Instance;
                            instance.closeAllMenu();
                            startFadeIn(true, 0.5f);
                            phase = Phase.FadeIn;
                            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                        }
                    }
                    break;
                case Phase.FadeIn:
                    {
                        // The outcome is decided only after the fade-in, from VR validity at that
                        // moment; for example, a title return with VR still invalid ends as
                        // Failed.
                        if (!IsFade)
                        {
                            if(VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                            {
                                phase = Phase.Success;
                            }
                            else
                            {
                                phase = Phase.Failed;
                            }
                        }
                    }
                    break;
                case Phase.Success:
                    IsSuccess = true;
                    phase = Phase.End;
                    IsEnd = true;
                    break;
                case Phase.SuccessCutin:
                    //使わないけどswitchの網羅性のために書いておく
                    break;
                case Phase.Failed:
                    // Failed sets IsFailed together with IsEnd in one update, the same way Success
                    // sets IsSuccess.
                    IsFailed = true;
                    phase = Phase.End;
                    IsEnd = true;
                    break;
                default:
                    break;
            }
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        private enum Phase
        {
            FadeOut,
            Request,
            Success,
            SuccessCutin,
            Failed,
            Retry,
            FadeIn,
            CancelCutin,
            RequestStop,
            ReturnTitle,
            End,
        }
    }

    /// <summary>
    /// Asks on first boot whether to use VR. Select1 requests VR start and shows a success or
    /// failure message depending on the result; Select2 shows the failure message straight away.
    /// Once the message closes, success opens the first-setting menu and failure starts the
    /// first-boot menu.
    /// </summary>
    public class VrFirstBootFlow : VrFlowBase
    {
        private Phase phase = Phase.Cutin;

        public override FlowType Type => FlowType.FirstBoot;

        CutinHandle2Choice CutinHandle = null;

        /// <summary>
        /// One-button message opened just before entering SuccessCutin or FailedCutin, the two
        /// phases that poll it.
        /// </summary>
        CutinHandle1Button CutinHandle1Button = null;
        public override void startFlow()
        {
            base.startFlow();

            // The question is opened here, so CutinHandle has to be set by startFlow before
            // updateFlow first runs.
            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st0, true, false, CutinMenu.Category.VR, 0, true, null);

            phase = Phase.Cutin;
        }

        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.Cutin:
                    {
                        // If the cut-in closes with neither Select1 nor Select2, no branch runs
                        // and the flow stays in Cutin, checking the same closed handle on every
                        // update.
                        if(CutinHandle.MenuHandle.isClosed())
                        {
                            if(CutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
                            {
                                requestStartVrMode();
                                phase = Phase.Request;
                            }
                            else if(CutinHandle.Result == CutinHandle2Choice.ResultDef.Select2)
                            {
                                // Declining shows the same message as a failed start, so both
                                // paths end in FailedCutin.
                                CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_Com3, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                                phase = Phase.FailedCutin;
                            }
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        // Waits only on the base's start result; unlike the error flows,
                        // IsVrModeValid is not checked here.
                        if (IsSuccessVrModeStart)
                        {
                            CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_1st1, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                            phase = Phase.SuccessCutin;
                        }
                        else if (IsFailedVrModeStart)
                        {
                            CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_Com3, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                            phase = Phase.FailedCutin;
                        }
                    }
                    break;
                case Phase.SuccessCutin:
                    {
                        // Success is reported only after the player closes the message.
                        if (CutinHandle1Button.MenuHandle.isClosed())
                        {
                            phase = Phase.Success;
                        }
                    }
                    break;
                case Phase.FailedCutin:
                    {
                        if (CutinHandle1Button.MenuHandle.isClosed())
                        {
                            phase = Phase.Failed;
                        }
                    }
                    break;
                case Phase.Success:
                    {
                        // The end flags are set in the same update that the next menu is opened.
                        IsSuccess = true;
                        IsEnd = true;
                        phase = Phase.End;
                        SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal);
                    }
                    break;
                case Phase.Failed:
                    {
                        IsFailed = true;
                        IsEnd = true;
                        phase = Phase.End;
                        // Failure returns to the first-boot menu rather than the first-setting
                        // menu that success opens.
                        SingletonBehavior<MenuManager>.Instance.startFirstBootMenu();
                    }
                    break;
                case Phase.End:
                    break;
            }
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        private enum Phase
        {
            Cutin,
            Request,
            SuccessCutin,
            FailedCutin,
            Success,
            Failed,
            End,
        }
    }

    /// <summary>
    /// Uses the same question, messages and phases as the first-boot flow, but both outcomes end
    /// with a jump to the Title chapter instead of opening a setup menu.
    /// </summary>
    public class VrSecondBootFlow : VrFlowBase
    {
        private Phase phase = Phase.Cutin;

        public override FlowType Type => FlowType.SecondBoot;

        CutinHandle2Choice CutinHandle = null;

        CutinHandle1Button CutinHandle1Button = null;
        public override void startFlow()
        {
            base.startFlow();

            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st0, true, false, CutinMenu.Category.VR, 0, true, null);

            phase = Phase.Cutin;
        }

        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.Cutin:
                    {
                        if (CutinHandle.MenuHandle.isClosed())
                        {
                            if (CutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
                            {
                                requestStartVrMode();
                                phase = Phase.Request;
                            }
                            else if (CutinHandle.Result == CutinHandle2Choice.ResultDef.Select2)
                            {
                                // Declining shows the failure message, the same one a failed start
                                // shows.
                                CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_Com3, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                                phase = Phase.FailedCutin;
                            }
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        if (IsSuccessVrModeStart)
                        {
                            CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_1st1, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                            phase = Phase.SuccessCutin;
                        }
                        else if (IsFailedVrModeStart)
                        {
                            CutinHandle1Button = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_Com3, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                            phase = Phase.FailedCutin;
                        }
                    }
                    break;
                case Phase.SuccessCutin:
                    {
                        if (CutinHandle1Button.MenuHandle.isClosed())
                        {
                            phase = Phase.Success;
                        }
                    }
                    break;
                case Phase.FailedCutin:
                    {
                        if (CutinHandle1Button.MenuHandle.isClosed())
                        {
                            phase = Phase.Failed;
                        }
                    }
                    break;
                case Phase.Success:
                    {
                        IsSuccess = true;
                        IsEnd = true;
                        phase = Phase.End;
                        // Success and failure make the same chapter jump; only IsSuccess or
                        // IsFailed tells them apart.
                        SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false, "");
                    }
                    break;
                case Phase.Failed:
                    {
                        IsFailed = true;
                        IsEnd = true;
                        phase = Phase.End;
                        SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false, "");
                    }
                    break;
                case Phase.End:
                    break;
            }
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        private enum Phase
        {
            Cutin,
            Request,
            SuccessCutin,
            FailedCutin,
            Success,
            Failed,
            End,
        }
    }

    /// <summary>
    /// Asks whether to use VR while a guide icon is shown, and shows no result message. Select1
    /// closes the icon and requests VR start; a success ends the flow at once, while a failure
    /// reopens the same question without the icon. Select2 closes the icon and ends as Failed,
    /// which makes declining the only way this flow can fail. It reports FlowType.FirstBoot.
    /// </summary>
    public class E3BootFlow : VrFlowBase
    {
        private Phase phase = Phase.Cutin;

        public override FlowType Type => FlowType.FirstBoot;

        CutinHandle2Choice CutinHandle = null;

        CutinHandle1Button CutinHandle1Button = null;
        public override void startFlow()
        {
            base.startFlow();

            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st0, true, false, CutinMenu.Category.VR, 0, true, null);

            // Shows the guide icon next to the question; both answers in the Cutin phase close it
            // before moving on.
            GuideIcon.SettingData setting = new GuideIcon.SettingData();
            setting.GuideID = "guide2";
            SingletonBehavior<MenuManager>.Instance.openGuideIcon(setting, "");

            phase = Phase.Cutin;
        }

        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.Cutin:
                    {
                        if (CutinHandle.MenuHandle.isClosed())
                        {
                            if (CutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
                            {
                                // The icon is closed before the start request, in the same update.
                                SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
                                requestStartVrMode();
                                phase = Phase.Request;
                            }
                            else if (CutinHandle.Result == CutinHandle2Choice.ResultDef.Select2)
                            {
                                SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
                                phase = Phase.Cancel;
                            }
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        // A successful start skips any message and goes straight to Success.
                        if (IsSuccessVrModeStart)
                        {
                            phase = Phase.Success;
                        }
                        else if (IsFailedVrModeStart)
                        {
                            // A failed start asks the same question again, so the player can keep
                            // retrying until they decline.
                            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_1st0, true, false, CutinMenu.Category.VR, 0, true, null);
                            phase = Phase.Cutin;
                        }
                    }
                    break;
                case Phase.SuccessCutin:
                    {
                        if (CutinHandle1Button.MenuHandle.isClosed())
                        {
                            phase = Phase.Success;
                        }
                    }
                    break;
                case Phase.Success:
                    {
                        IsSuccess = true;
                        IsEnd = true;
                        phase = Phase.End;
                    }
                    break;
                // Reached only when the player declines, since a failed start loops back to the
                // question.
                case Phase.Cancel:
                    {
                        IsFailed = true;
                        IsEnd = true;
                        phase = Phase.End;
                    }
                    break;
                case Phase.End:
                    break;
            }
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        private enum Phase
        {
            Cutin,
            Request,
            SuccessCutin,
            Success,
            Cancel,
            End,
        }
    }

    /// <summary>
    /// Restarts VR after an interruption in the same way as VrErrorFlow, but uses a one-button
    /// notice and offers no way to give up. When a start fails, the notice is shown, and closing it
    /// requests VR start again. The result is taken from IsVrModeValid after the fade-in.
    /// </summary>
    public class E3ErrorFlow : VrFlowBase
    {
        private Phase phase = Phase.FadeOut;

        public override FlowType Type => FlowType.Error;

        /// <summary>
        /// One-button notice opened after a failed start; the Retry phase polls it.
        /// </summary>
        CutinHandle1Button CutinHandle = null;

        public override void startFlow()
        {
            base.startFlow();

            via.debug.infoLine("[VR]VRモード中断フローを開始");
            {
                // The pause menu opens only in a gameplay scene, as in VrErrorFlow.
                if (SingletonBehavior<GameManager>.Instance.isGamePlayableScene())
                {
                    MenuManager instance = SingletonBehavior<MenuManager>.Instance;
                    instance.openPauseMenu(PauseMenu.ModeDef.Normal);
                }

                startFadeOut(1f);

                phase = Phase.FadeOut;
            }
        }
        public override void updateFlow()
        {
            base.updateFlow();

            switch (phase)
            {
                case Phase.FadeOut:
                    {
                        if (!IsFade)
                        {
                            // The 2D switch is requested before the start, and it is released when
                            // VR becomes valid.
                            VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                            via.debug.infoLine("[VR]VRモードが中断されたので再試行します");
                            via.debug.infoLine("[VR]再試行カットインを開きます");
                            requestStartVrMode();
                            phase = Phase.Request;
                        }
                    }
                    break;
                case Phase.Request:
                    {
                        // Needs both the start report and IsVrModeValid; a reported start with VR
                        // not yet valid keeps waiting here.
                        if (IsSuccessVrModeStart && VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に成功しました");
                            startFadeIn(false, 1f);
                            phase = Phase.FadeIn;
                            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                        }
                        else if (IsFailedVrModeStart)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に失敗しました");
                            via.debug.infoLine("[VR]再試行カットインを開きます");
                            // Opens the retry notice, which the Retry phase then polls.
                            CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Option_VR_1st2, true, false, CutinMenu.Category.VR, 0, true, CutinProc1Button.StateType.Normal);
                            phase = Phase.Retry;
                        }
                    }
                    break;
                case Phase.Retry:
                    {
                        // VR becoming valid while the notice is open ends the retry without
                        // waiting for the notice to close.
                        if (VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                        {
                            via.debug.infoLine("[VR]VRモードの再開に成功しました");
                            startFadeIn(false, 1f);
                            phase = Phase.FadeIn;
                            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
                        }
                        else if (CutinHandle.MenuHandle.isClosed())
                        {
                            // Closing the notice is the only retry trigger; the loop goes on until
                            // VR becomes valid.
                            requestStartVrMode();
                            phase = Phase.Request;
                        }
                    }
                    break;
                case Phase.FadeIn:
                    {
                        if (!IsFade)
                        {
                            // The result depends on VR validity once the fade-in has finished.
                            if (VrServiceBase<VrSystemService>.Instance.IsVrModeValid)
                            {
                                phase = Phase.Success;
                            }
                            else
                            {
                                phase = Phase.Failed;
                            }
                        }
                    }
                    break;
                case Phase.Success:
                    IsSuccess = true;
                    phase = Phase.End;
                    IsEnd = true;
                    break;
                case Phase.SuccessCutin:
                    //使わないけどswitchの網羅性のために書いておく
                    break;
                case Phase.Failed:
                    IsFailed = true;
                    phase = Phase.End;
                    IsEnd = true;
                    break;
                default:
                    break;
            }
        }

        public override void endFlow()
        {
            base.endFlow();
        }

        private enum Phase
        {
            FadeOut,
            Request,
            Success,
            SuccessCutin,
            Failed,
            Retry,
            FadeIn,
            CancelCutin,
            RequestStop,
            ReturnTitle,
            End,
        }
    }
}
