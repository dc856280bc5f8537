/*
 * Runs an in-game pause menu as a small state machine. onOpen pauses through the E3 pause manager,
 * picks which list layout to show and registers step handlers in a ProcStepHelper; onOpenUpdate
 * then runs the current step's update every frame. The Main step reads pad commands and looks up
 * the highlighted list item, by its element name, in the _StepParam table to find the next step.
 * Each later step opens a confirmation cut-in, the option menu or a save menu, then polls that
 * handle until it closes and either ends the pause or returns to Main with the list interactive
 * again. Closing goes through RequestClose and pauseGame(false), and onClose and onClosed release
 * the pause and restore the fade.
 */
using System;
using System.Collections.Generic;

namespace app
{
    public class E3PauseMenu : MenuBase
    {
        /// <summary>
        /// Step values are cast to int and used as the keys of the ProcStepHelper elements, so each
        /// value registered in onOpen must stay distinct.
        /// </summary>
        private enum Step : int
        {
            Main,
            GoOutFF,
            Restart,
            Option,
            Quit,
            Load,
            Retry
        }

        public enum ModeDef : int
        {
            Normal,
            FoundFootage
        }

        /// <summary>
        /// One row of the table that ties a list item, found by its GUI element name, to the step
        /// chosen on Decide and to the guide description shown while that item is highlighted.
        /// TrialCantSelect marks items that onOpen disables when
        /// AAASceneTransitionController.EnableBehavior is set.
        /// </summary>
        private class StepParam
        {
            public Step Step;
            public string GUIElemName;
            public Guid GuideDescriptMsgID;
            public bool TrialCantSelect;

            public StepParam(Step step, string elemName, Guid guideMsgID, bool trialCantSelect = false)
            {
                this.Step = step;
                this.GUIElemName = elemName;
                this.GuideDescriptMsgID = guideMsgID;
                this.TrialCantSelect = trialCantSelect;
            }
        }

        private enum ListElemID : int
        {
            GoOutFF = 0,
            Restart = 1,
            Option = 2,
            End = 3,
            Load = 4
        }

        /// <summary>
        /// Number of Main updates counted down after each open. Traced from 10: the guide icon
        /// appears on the fourth update, when the count reads 7. After the tenth update the count
        /// is 0, and only from then on can Pause or Cancel close the menu.
        /// </summary>
        private const int WaitCloseMax = 10;

        /// <summary>
        /// Holds the step table that onOpen rebuilds on every open; its current step's update is
        /// driven from onOpenUpdate.
        /// </summary>
        private ProcStepHelper _Step = new ProcStepHelper();
        /// <summary>
        /// Filled in onStart and searched with Find by element name in getNextStep,
        /// updateMainGuideIcon and the trial check in onOpen; Find returns the first match, so a
        /// duplicate name would hide later rows.
        /// </summary>
        private List<StepParam> _StepParam = new List<StepParam>();
        private app.cutin.CutinHandle1Button _popupCutinHandle;
        private app.cutin.CutinHandle2Choice _cutinHandle;
        private MenuHandle _OptionMenuHandle;
        private MenuHandle _SaveMenuHandle;
        /// <summary>
        /// Counts Main updates since the last return to Main; Pause and Cancel are ignored until it
        /// passes 1.
        /// </summary>
        private int _DisableCloseFrameCnt = 0;
        private GUIElementCache<via.gui.SimpleList> _List;
        /// <summary>
        /// Updates waited before the save service is polled; it is reset only in changeStepLoad.
        /// </summary>
        private int _LoadWait = 0;
        /// <summary>
        /// Latch set by updateStepLoad2 once SaveDataManager reports a load in progress, so a
        /// Detect result counts only for a load that really started; changeStepRestart and
        /// changeStepLoad2 clear it.
        /// </summary>
        private bool _LoadStartFlag = false;
        private via.GameObject _PlayerGameObj;
        private IPlayerOrder _PlayerOrder;
        private int WaitClose;
        /// <summary>
        /// Set when Pause or Cancel is accepted in Main. It blocks Decide from then on, and it
        /// makes Main request the title-screen VR mode once the scene manager reports a fade-in.
        /// </summary>
        private bool CloseButtonPushed;

        public E3PauseMenu.ModeDef Mode { get; set; }

        protected override void onStart()
        {
            // Clearing first keeps repeated starts from adding duplicate rows. Only "btn0"
            // (Restart) and "btn2" (Quit) are mapped, so any other selected element makes
            // getNextStep log an error and stay in Main.
            _StepParam.Clear();
            _StepParam.Add(new StepParam(Step.Restart, "btn0", via.gui.MsgID.Kitchen_Pause_02_desc));
            _StepParam.Add(new StepParam(Step.Quit, "btn2", via.gui.MsgID.Kitchen_Title_05_desc));
        }

        protected override void onOpen()
        {
            // The pause is requested before anything else; onClose releases it behind a null check
            // that this call does not have.
            AppE3.E3PauseManager.CurrentInstance.requestPause(true);

            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Enter);
            this.setSegment(GUISegmentOrder.Title);

            string list_layout_3, list_layout_0, list_layout_1, list_layout_2, list_layout_4;
            // Two of the layouts swap roles. In the boot launcher "pause5" is the active list and
            // "pause6" is hidden; otherwise it is the reverse. pause0, pause1 and pause2 are
            // hidden in both cases.
            if (SingletonBehavior<AppE3.E3SceneManager>.Instance.isBootLauncher())
            {
                list_layout_3 = "pause5";
                list_layout_0 = "pause1";
                list_layout_1 = "pause2";
                list_layout_2 = "pause0";
                list_layout_4 = "pause6";
            }
            else
            {
                list_layout_3 = "pause6";
                list_layout_0 = "pause1";
                list_layout_1 = "pause2";
                list_layout_2 = "pause0";
                list_layout_4 = "pause5";
            }

            // Each cache resolves its list under the "main/" path of this menu's GUI. Only _List
            // is kept in a field, because the other lists are only hidden here.
            via.gui.GUIController guiController = new via.gui.GUIController(this.GameObject);
            this._List = new GUIElementCache<via.gui.SimpleList>("main/" + list_layout_3, guiController);
            GUIElementCache<via.gui.SimpleList> List0 = new GUIElementCache<via.gui.SimpleList>("main/" + list_layout_0, guiController);
            GUIElementCache<via.gui.SimpleList> List1 = new GUIElementCache<via.gui.SimpleList>("main/" + list_layout_1, guiController);
            GUIElementCache<via.gui.SimpleList> List2 = new GUIElementCache<via.gui.SimpleList>("main/" + list_layout_2, guiController);
            GUIElementCache<via.gui.SimpleList> List4 = new GUIElementCache<via.gui.SimpleList>("main/" + list_layout_4, guiController);

            // The other lists are hidden only when the active list resolved, and their Element is
            // used without a null check, so each chosen layout name must exist in the GUI.
            if (this._List.Element != null)
            {
                this._List.Element.Visible = true;
                this._List.Element.Interactive = true;
                // The handler plays the cursor sound on every selection change.
                this._List.Element.SelectionChanged = new via.gui.SelectItem.SelectionChangedHandler(this.selectionChanged);

                // 試用版(起動前の崖)では、セーブとロードが選べない。

                if (AAASceneTransitionController.EnableBehavior)
                {
                    foreach (var item in this._List.Element.Items)
                    {
                        string selectElemName = item.Name;
                        // Items with no row in _StepParam stay enabled.
                        StepParam p = this._StepParam.Find(e => e.GUIElemName == selectElemName);
                        if (p != null && p.TrialCantSelect)
                        {
                            item.Enabled = false;
                        }
                    }
                }

                List0.Element.Visible = false;
                List0.Element.Interactive = false;

                List1.Element.Visible = false;
                List1.Element.Interactive = false;

                List2.Element.Visible = false;
                List2.Element.Interactive = false;

                List4.Element.Visible = false;
                List4.Element.Interactive = false;
            }

            // The step table is rebuilt on every open. With EnableBehavior, Restart and Load go to
            // the CantSelect step, which only plays a sound and returns. In the birthday mode only
            // Main, Retry, Option and Quit are registered, and Restart uses the Retry handlers.
            this._Step.clearElement();
            // Only the first matching branch applies, so EnableBehavior wins over birthday mode.
            // Each branch registers Main, which the changeStep call below needs.
            if (AAASceneTransitionController.EnableBehavior)
            {
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Main, this.changeStepMain, this.updateStepMain));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.GoOutFF, this.changeStepGoOutFF, this.updateStepGoOutFF));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Restart, this.changeStepCantSelect, this.updateStepCantSelect));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Option, this.changeStepOption, this.updateStepOption));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Quit, this.changeStepQuit, this.updateStepQuit));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Load, this.changeStepCantSelect, this.updateStepCantSelect));

            }
            else if (BirthdayGameMaster.PlayBirthday)
            {
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Main, this.changeStepMain, this.updateStepMain));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Retry, this.changeStepRetry, this.updateStepRetry));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Restart, this.changeStepRetry, this.updateStepRetry));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Option, this.changeStepOption, this.updateStepOption));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Quit, this.changeStepQuit, this.updateStepQuit));
            }
            else
            {
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Main, this.changeStepMain, this.updateStepMain));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.GoOutFF, this.changeStepGoOutFF, this.updateStepGoOutFF));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Restart, this.changeStepRestart, this.updateStepRestart));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Option, this.changeStepOption, this.updateStepOption));
                this._Step.addElement(new ProcStepHelper.Element((int)Step.Quit, this.changeStepQuit, this.updateStepQuit));

                // On PS4, Load issues loadFileMenuRequest directly. On other platforms it opens
                // the save menu in LoadInGame mode and waits for that menu to close.
                if (OptionManager.isPlatformPS4())
                {
                    this._Step.addElement(new ProcStepHelper.Element((int)Step.Load, this.changeStepLoad, this.updateStepLoad));
                }
                else
                {
                    this._Step.addElement(new ProcStepHelper.Element((int)Step.Load, this.changeStepLoad2, this.updateStepLoad2));
                }
            }

            // 初期状態Stepへ
            this._Step.changeStep((int)Step.Main);
            // These are reset on every open, so the delayed guide and the close lock apply each
            // time the menu appears.
            WaitClose = WaitCloseMax;
            CloseButtonPushed = false;
        }

        private void selectionChanged()
        {
            // カーソル移動
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
        }

        /// <summary>
        /// Normal close: plays the pause-end sound, ends the VR fade, stops list input, then
        /// unpauses. updateStepMain also calls it when the VR mode reports Stereo while
        /// IsWaitHMDStart is set.
        /// </summary>
        public void startClose()
        {
            // ポーズ終了SE
            GameManager.systemWwiseTrigger(3415457250u);
            SingletonBehavior<MenuManager>.Instance.dispEndVrFade();

            this.RequestClose = true;
            this._List.Element.Interactive = false;

            this.pauseGame(false);
        }

        /// <summary>
        /// Closes without the sound or the VR fade. It also asks an open option menu to close, so
        /// that menu does not stay open after the pause ends.
        /// </summary>
        public void forceStartClose()
        {
            this.RequestClose = true;
            this._List.Element.Interactive = false;

            if (this._OptionMenuHandle != null && !this._OptionMenuHandle.isClosed())
            {
                this._OptionMenuHandle.requestClose();
            }

            this.pauseGame(false);
        }

        /// <summary>
        /// Asks the MenuManager singleton to close the inventory, multi sub menu, pharmacy
        /// dictionary and quick slot, in that order.
        /// </summary>
        private void closeOtherMenu()
        {
            SingletonBehavior<MenuManager>.Instance.forceCloseInventoryMenu();
            SingletonBehavior<MenuManager>.Instance.closeMultiSubMenu();
            SingletonBehavior<MenuManager>.Instance.closePharmacyDictionary();
            SingletonBehavior<MenuManager>.Instance.closeQuickSlot();
        }

        /// <summary>
        /// Stops input and clears the guide first. The pause release is skipped when no
        /// E3PauseManager instance exists.
        /// </summary>
        protected override void onClose()
        {
            this._List.Element.Interactive = false;

            this.endGuideIcon("");

            if (AppE3.E3PauseManager.CurrentInstance != null)
                AppE3.E3PauseManager.CurrentInstance.requestPause(false);
        }

        /// <summary>
        /// Drops the cached player references, so setPlayerControll does nothing until they are set
        /// again. Then it ends the VR fade and requests a fade-in.
        /// </summary>
        protected override void onClosed()
        {
            this._PlayerGameObj = null;
            this._PlayerOrder = null;

            SingletonBehavior<MenuManager>.Instance.dispEndVrFade();

            // フェードインを確実に行うために追加
            SingletonBehavior<AppE3.E3SceneManager>.Instance.requestFadeIn();
        }

        /// <summary>
        /// Returns Main to mean "no transition". That happens when the list is missing or when the
        /// selected element has no row in _StepParam, which is also logged. With the table from
        /// onStart, "btn0" yields Restart and "btn2" yields Quit.
        /// </summary>
        private Step getNextStep()
        {
            string selectElemName = this.getMainSelectItemName();
            if (selectElemName == "")
            {
                return Step.Main;
            }

            StepParam param = this._StepParam.Find(e => e.GUIElemName == selectElemName);
            if (param != null)
            {
                return param.Step;
            }

            via.debug.errorLine(this.GameObject, "E3PauseMenu:選択項目から次のステートの取得ができませんでした。");
            return Step.Main;
        }

        private string getMainSelectItemName()
        {
            if (this._List.Element == null)
            {
                return "";
            }

            // Indexes Items with SelectedIndex directly, so SelectedIndex must lie within Items.
            // The "" returned above means only that the list element did not resolve.
            return this._List.Element.Items[this._List.Element.SelectedIndex].Name;
        }

        //----------------------------------------
        // Main

        protected void changeStepMain(int breforeStep)
        {
            // Every return to Main restarts the close lock. This keeps a Pause or Cancel still
            // held from the dialog that just closed from being read as a close.
            this._DisableCloseFrameCnt = 0;
        }

        /// <summary>
        /// Order matters: the countdown and guide come first, then the disconnect popup and VR
        /// checks. After those the open-cut-in check can end the update early, so the command
        /// handling below runs only when no cut-in is open.
        /// </summary>
        protected void updateStepMain()
        {
            //ゲーム開始時のタイトル消えるので初回のみ遅らせてガイドを表示
            if(0 < WaitClose)
            {
                // Traced from 10, this is true on the fourth update after open. The guide and
                // fade-in are therefore requested once per open, a few updates late.
                if (WaitClose == WaitCloseMax - 3)
                {
                    GuideIcon.SettingData guideData = new GuideIcon.SettingData("guide5", System.Guid.Empty);
                    startGuideIcon(guideData);
                    SingletonBehavior<AppE3.E3SceneManager>.Instance.requestFadeIn();
                }

                WaitClose--;
            }

            // ガイドアイコン更新
            this.updateMainGuideIcon();

            // コントローラ切断中に画面が出るため、キャンセルボタンのみの制御
            if (!SingletonBehavior<AppE3.E3SceneManager>.Instance.connectingInitialUserIndexPad())
            {
                // A new popup opens only when none exists or the previous one has closed, so this
                // code keeps at most one open at a time while the pad stays disconnected.
                if (this._popupCutinHandle == null ||
                    this._popupCutinHandle.MenuHandle.isClosed())
                {
                    this._popupCutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(
                        via.gui.MsgID.Kitchen_Error_04
                        , via.gui.MsgID.Kitchen_Button_01
                        , true
                        , false
                        , CutinMenu.Category.Normal
                        , getCutinVrTrackParamIndex()
                        , true
                        , app.cutin.CutinProc1Button.StateType.Normal);
                }
            }

            // CloseButtonPushed is set only by the close branch below, which also requests a
            // fade-out. Once the scene manager reports fade-in, this request repeats on each Main
            // update that sees it.
            if( SingletonBehavior<AppE3.E3SceneManager>.Instance.isFadeIn() && CloseButtonPushed == true)
            {
                SingletonBehavior<AppE3.E3SceneManager>.Instance.request3DVr(vr.VrSystemService.Request2DVRTypeEnum.TitleScreen);
            }

            // 閉じたと同時に画面OFFした場合の対応
            if (SingletonBehavior<AppE3.E3SceneManager>.Instance.getVrMode() == vr.VrMode.Stereo && AppE3.E3VrSetup.CurrentInstance.IsWaitHMDStart)
            {
                this.startClose();
            }

            // back元のmenuが表示されていたら何もせず終わる
            if (SingletonBehavior<MenuManager>.Instance.isClosedCutin() == false)
            {
                // While any cut-in is open, including the disconnect popup above, the Pause,
                // Cancel and Decide handling below is skipped.
                return;
            }

            // このMenuを開いた時、いずれかのコマンドを押したままになっているとそのまま閉まる
            // これを回避するために一定フレーム不活性化中のコマンドを無効化する
            if (this._DisableCloseFrameCnt > 1)
            {
                // Pauseが押された時、もしくは、X、Xd、Sを押した場合、閉じる
                if (SingletonBehavior<AppE3.E3SceneManager>.Instance.getVrMode() == vr.VrMode.Screen && AppE3.E3VrSetup.CurrentInstance.IsWaitHMDStart && !SingletonBehavior<AppE3.E3SceneManager>.Instance.isFadeIn()) {
                    // Both counters must have run down. So after an open, the earliest close comes
                    // on the eleventh Main update. The return skips the Decide check in the same
                    // update.
                    if (this.WaitClose <= 0 &&
                        (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Pause) ||
                         SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel)))
                    {
                        MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Exit);
                        SingletonBehavior<AppE3.E3SceneManager>.Instance.requestFadeOut();
                        CloseButtonPushed = true;
                        return;
                    }
                }
            }
            else
            {
                // The counter goes from 0 to 1 to 2 over the first two updates, so Pause and
                // Cancel are read from the third update on. The Decide check below sits outside
                // this gate.
                this._DisableCloseFrameCnt++;
            }
            // Eを押した時、選択中のものを決定する
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide) && CloseButtonPushed == false && AppE3.E3VrSetup.CurrentInstance.IsWaitHMDStart && !SingletonBehavior<AppE3.E3SceneManager>.Instance.isFadeIn())
            {
                // Decide is taken only while no close is pending, IsWaitHMDStart is set and no
                // fade-in is running. If getNextStep returns Main, the list stays interactive and
                // nothing happens.
                Step nextStep = this.getNextStep();
                if (nextStep != Step.Main)
                {
                    if (this._List.Element != null)
                    {
                        this._List.Element.Interactive = false;
                    }
                    // The list is locked before the switch so the new step's dialog gets the
                    // input. Each step turns the list back on when it returns to Main.
                    this._Step.changeStep((int)nextStep);
                }
            }
        }

        //----------------------------------------
        private void changeStepGoOutFF(int breforeStep)
        {
            // Asks for confirmation. On the first choice, exitFF unpauses, restores player control
            // and leaves found footage; otherwise the list is enabled again and Main resumes.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
                via.gui.MsgID.Menu_Pause_GoOutConfirm
                , false
                , false
                , CutinMenu.Category.Normal
                , getCutinVrTrackParamIndex()
                , true
                , null);
        }

        private void updateStepGoOutFF()
        {
            // The handle is set on entry and nulled here once its result is read, so the next
            // dialog starts from a fresh handle.
            if (this._cutinHandle.MenuHandle.isClosed())
            {
                if (this._cutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1)
                {
                    this.endGuideIcon("");
                    this.RequestClose = true;
                    this.exitFF();
                }
                else
                {
                    this._List.Element.Interactive = true;
                    this._Step.changeStep((int)Step.Main);
                }
                this._cutinHandle = null;
            }
        }

        //----------------------------------------
        // Restart

        protected void changeStepRestart(int breforeStep)
        {
            // Confirms the restart with the Kitchen button labels. It clears _LoadStartFlag, so
            // updateStepRestart starts in its dialog branch.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
                 via.gui.MsgID.Kitchen_Pause_02_pop
                ,via.gui.MsgID.Kitchen_Button_02
                ,via.gui.MsgID.Kitchen_Button_03
                , false
                , false
                , CutinMenu.Category.Normal
                , getCutinVrTrackParamIndex()
                , true
                , null);
            this._LoadStartFlag = false;
        }

        protected void updateStepRestart()
        {
            // While the flag is clear, only the dialog is polled. After it closes and the handle
            // is nulled, further updates in this step do nothing because of the null check.
            if (this._LoadStartFlag == false)
            {
                if (this._cutinHandle != null)
                {
                    if (this._cutinHandle.MenuHandle.isClosed())
                    {
                        if (this._cutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1)
                        {
                            this.endGuideIcon("");
                            this.RequestClose = true;
                            // On the first choice the menu closes and E3SceneManager carries out
                            // the restart; this branch does not call pauseGame(false) itself.
                            SingletonBehavior<AppE3.E3SceneManager>.Instance.requestRestart();
                        }
                        else
                        {
                            this._List.Element.Interactive = true;
                            this._Step.changeStep((int)Step.Main);
                            this.GameObject.DrawSelf = true;
                        }
                        this._cutinHandle = null;
                    }
                }
                return;
            }

            // ロード処理中の100ms遅延
            if (this._LoadWait > 2)
            {
                // This polling starts once _LoadWait exceeds 2. _LoadWait is not reset when
                // Restart is entered, so a count left by an earlier Load carries over. From 0,
                // updates one to three only increment it, and the fourth starts polling.
                if (via.storage.saveService.SaveService.SaveState == via.storage.saveService.SaveState.Ready
                 && SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false)
                {
                    // Results are read only when the save service is Ready and loading has ended.
                    // Detect closes the menu and runs loadGame; any other result restores the list
                    // and shows the menu again.
                    if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Detect)
                    {
                        this.RequestClose = true;
                        this.loadGame();
                    }
                    else
                    {
                        this._List.Element.Interactive = true;
                        this._Step.changeStep((int)Step.Main);
                        this.GameObject.DrawSelf = true;
                    }
                }
            }
            else
            {
                this._LoadWait++;
            }
        }

        //----------------------------------------
        private void changeStepLoad(int breforeStep)
        {
            // Clears the guide, locks and hides the menu, asks SaveDataManager for a load, and
            // restarts the wait of three updates that updateStepLoad needs before it polls.
            this.endGuideIcon("");
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._List.Element.Interactive = false;
            this.GameObject.DrawSelf = false;
            SingletonBehavior<SaveDataManager>.Instance.loadFileMenuRequest();
            this._LoadWait = 0;
        }

        /// <summary>
        /// Once the wait has passed, results are read only while the save service is Ready.
        /// </summary>
        private void updateStepLoad()
        {
            // ロード処理中の200ms遅延
            if (this._LoadWait > 2)
            {
                // If loading is still in progress and the result is Detect, the menu closes and
                // unpauses. If loading has finished and the result is not Detect, the menu comes
                // back. If loading has finished with Detect, nothing changes, so the step keeps
                // waiting.
                if (via.storage.saveService.SaveService.SaveState == via.storage.saveService.SaveState.Ready)
                {
                    if (SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == true)
                    {
                        if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Detect)
                        {
                            this.RequestClose = true;
                            this.pauseGame(false);
                        }
                    }
                    else
                    {
                        if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() != via.storage.saveService.SaveResult.Detect)
                        {
                            this._List.Element.Interactive = true;
                            this.GameObject.DrawSelf = true;
                            this._Step.changeStep((int)Step.Main);
                        }
                    }
                }
            }
            else
            {
                this._LoadWait++;
            }
        }

        /// <summary>
        /// Opens the save menu in LoadInGame mode instead of requesting the load directly. The
        /// pause menu stays hidden and locked while the save menu is up.
        /// </summary>
        private void changeStepLoad2(int breforeStep)
        {
            this.endGuideIcon("");
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._List.Element.Interactive = false;
            this._LoadStartFlag = false;
            this.GameObject.DrawSelf = false;
            this._SaveMenuHandle = SingletonBehavior<MenuManager>.Instance.openSaveMenu(SaveMenu.ModeDef.LoadInGame);

        }

        private void updateStepLoad2()
        {
            // The latch records that a load started at any time while the save menu was open,
            // because by the time that menu closes the load may already have finished.
            if (this._LoadStartFlag == false)
            {
                if (SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == true)
                {
                    this._LoadStartFlag = true;
                }
            }

            if (this._SaveMenuHandle.isClosed())
            {
                // Example: the player picks a slot, loading is seen, the save menu closes and the
                // result is Detect, so the pause ends. If the save menu is cancelled, the flag
                // stays clear and Main resumes once nothing is loading. While a load runs, the
                // step keeps polling.
                if (this._LoadStartFlag == true && SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Detect)
                {
                    this.RequestClose = true;
                    this.pauseGame(false);
                }
                else
                {
                    if (SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false)
                    {
                        this._List.Element.Interactive = true;
                        this.GameObject.DrawSelf = true;
                        this._Step.changeStep((int)Step.Main);
                    }
                }
            }
        }

        /// <summary>
        /// The option menu takes the input while it is open; forceStartClose can close it from
        /// outside through this handle.
        /// </summary>
        private void changeStepOption(int breforeStep)
        {
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._List.Element.Interactive = false;
            this._OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.Ingame, OptionMenu.OptionScreenType.Option);
        }

        /// <summary>
        /// The list becomes interactive again only when the option menu's handle reports closed.
        /// </summary>
        private void updateStepOption()
        {
            if (this._OptionMenuHandle.isClosed())
            {
                this._List.Element.Interactive = true;
                this._Step.changeStep((int)Step.Main);
            }

        }

        //----------------------------------------
        // Quit

        protected void changeStepQuit(int breforeStep)
        {
            // Opens the quit confirmation; its result is handled in updateStepQuit once the
            // cut-in's handle reports isClose.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
                   via.gui.MsgID.Kitchen_Title_05_pop
                , via.gui.MsgID.Kitchen_Button_02
                , via.gui.MsgID.Kitchen_Button_03
                , false
                , false
                , CutinMenu.Category.Normal
                , getCutinVrTrackParamIndex()
                , true
                , null);
        }

        protected void updateStepQuit()
        {
            if (this._cutinHandle.MenuHandle.isClose())
            {
                if (this._cutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1)
                {
                    // On the first choice, a fade-out and a launcher load are requested first.
                    // titleReturn runs when birthday mode is off or has no transition service;
                    // otherwise the birthday transition service handles the quit.
                    SingletonBehavior<AppE3.E3SceneManager>.Instance.requestFadeOut();

                    SingletonBehavior<AppE3.E3SceneManager>.Instance.loadLauncher();

                    if (BirthdayGameMaster.PlayBirthday == false || BirthdayGameMaster.TransitionService == null)
                    {
                        titleReturn();
                    }
                    else
                    {
                        BirthdayGameMaster.TransitionService.requestBirthdayQuit();
                    }
                }
                else
                {
                    this._List.Element.Interactive = true;
                    this._Step.changeStep((int)Step.Main);
                }
                this._cutinHandle = null;
            }
        }

        //----------------------------------------
        // カーソルを置く・決定できない相手に対する、効果音遷移用

        private void changeStepCantSelect(int breforeStep)
        {
            // Lasts one update. The entry plays the refusal sound, and the next update unlocks the
            // list and returns to Main, where the close lock starts over.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.NotSelect);
        }

        private void updateStepCantSelect()
        {
            this._List.Element.Interactive = true;
            this._Step.changeStep((int)Step.Main);
        }

        //----------------------------------------
        // RetryButton デモでの使う

        protected void changeStepRetry(int breforeStep)
        {
            // The confirmation reuses the quit prompt text. The pause menu is hidden while the
            // confirmation is up, and updateStepRetry shows it again if the player declines.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
            this._cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
                   via.gui.MsgID.Kitchen_Title_05_pop
                , via.gui.MsgID.Kitchen_Button_02
                , via.gui.MsgID.Kitchen_Button_03
                , false
                , false
                , CutinMenu.Category.Normal
                , getCutinVrTrackParamIndex()
                , true
                , null);
            this.GameObject.DrawSelf = false;

        }

        /// <summary>
        /// On the first choice the guide is cleared, the menu closes and E3SceneManager carries out
        /// the restart. On the other choice the list is unlocked, Main resumes and the menu is
        /// drawn again.
        /// </summary>
        protected void updateStepRetry()
        {
            if (this._cutinHandle.MenuHandle.isClosed())
            {
                if (this._cutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1)
                {
                    this.endGuideIcon("");
                    this.RequestClose = true;
                    SingletonBehavior<AppE3.E3SceneManager>.Instance.requestRestart();
                }
                else
                {
                    this._List.Element.Interactive = true;
                    this._Step.changeStep((int)Step.Main);
                    this.GameObject.DrawSelf = true;
                }
                this._cutinHandle = null;
            }
        }

        //----------------------------------------

        protected override void onOpenUpdate()
        {
            // All per-frame work while the menu is open happens inside the update of the step that
            // ProcStepHelper currently holds.
            this._Step.update();
        }

        /// <summary>
        /// Called on every Main update, so the guide follows the cursor. An empty name leaves the
        /// icon unchanged. An element with no _StepParam row shows guide5 with Desc_MessageID left
        /// at the SettingData default.
        /// </summary>
        private void updateMainGuideIcon()
        {
            string selectElemName = this.getMainSelectItemName();
            if (selectElemName == "")
            {
                return;
            }

            GuideIcon.SettingData guideData = new GuideIcon.SettingData();
            guideData.GuideID = "guide5";

            StepParam param = this._StepParam.Find(e => e.GUIElemName == selectElemName);
            if (param != null)
            {
                guideData.Desc_MessageID = param.GuideDescriptMsgID;
            }

            startGuideIcon(guideData);
        }

        /// <summary>
        /// Turns the state group and state strings into Wwise IDs with getIdFromString and sets
        /// that state. Then it clears GameManager's pause flag and unpauses. titleReturn repeats
        /// the same state setup.
        /// </summary>
        private void loadGame()
        {
            string stateGroup = "LD_CHAPTER_1";
            string stateID = "DEFAULT";

            uint stateGroupID = via.wwise.WwiseDriver.getIdFromString(stateGroup);
            uint stateNameID = via.wwise.WwiseDriver.getIdFromString(stateID);
            via.wwise.WwiseManager.setStateWithSave(stateGroupID, stateNameID);
            SingletonBehavior<GameManager>.Instance.IsPause = false;
            this.pauseGame(false);
        }

        /// <summary>
        /// Order: clear the pause flag, close, unpause, re-enable the player, then leave found
        /// footage through GameManager.
        /// </summary>
        private void exitFF()
        {
            SingletonBehavior<GameManager>.Instance.IsPause = false;
            this.RequestClose = true;
            this._List.Element.Interactive = false;
            this.pauseGame(false);
            this.setPlayerControll(true);
            SingletonBehavior<GameManager>.Instance.exitFoundFootage();
        }

        private void titleReturn()
        {
            this.RequestClose = true;
            string stateGroup = "LD_CHAPTER_1";
            string stateID = "DEFAULT";

            uint stateGroupID = via.wwise.WwiseDriver.getIdFromString(stateGroup);
            uint stateNameID = via.wwise.WwiseDriver.getIdFromString(stateID);
            via.wwise.WwiseManager.setStateWithSave(stateGroupID, stateNameID);
            SingletonBehavior<GameManager>.Instance.IsPause = false;
            this.pauseGame(false);

            // The title load request comes last, after the Wwise state is set and the pause is
            // released.
            SingletonBehavior<SaveDataManager>.Instance.loadFileTitleRequest();
        }

        /// <summary>
        /// Does nothing when no player order is held; onClosed clears it. Otherwise it turns player
        /// and camera control on or off together with the same flag.
        /// </summary>
        private void setPlayerControll(bool isEnable)
        {
            if (this._PlayerOrder == null)
            {
                return;
            }

            this.setPlayerOperatableFlag(isEnable);
            this.setCameraOperatableFlag(isEnable);
        }
    }
}
