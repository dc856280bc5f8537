/*
 * Title screen shown in one of three forms, chosen by Type before opening. MainMenu and InGame_VR
 * build a selection list and run a three-step machine (Main, GoNext, Option) through
 * ProcStepHelper: the first row starts the game and the second opens the option menu. InGame only
 * shows a state pattern for seven seconds and then closes itself. The VR form also drives a named
 * VR fade, whose alpha rate is the remaining fade timer over the fade time, and raises the VR
 * manager's in-game-title flag while open.
 */
namespace app
{
    public class AmbassadorTrialInGameTitle : MenuBase
    {
        /// <summary>
        /// 種類
        /// </summary>
        public enum TypeEnum
        {
            MainMenu,
            InGame,
            InGame_VR   //VR
        }
        /// <summary>
        /// onOpen, onOpenUpdate, onClosed and the step callbacks all read this, so set it before
        /// the menu opens and leave it unchanged while the menu is open.
        /// </summary>
        public TypeEnum Type { get; set; }

        private GUIElementCache<via.gui.SimpleList> _List;

        /// <summary>
        /// Seconds left before the InGame form closes itself; onOpen sets it to 7.
        /// </summary>
        private float DrawTime;

        private ProcStepHelper _Step = new ProcStepHelper();
        /// <summary>
        /// These values double as list row indices in updateStepMain: GoNext is 0, Option is 1 and
        /// Main is 2.
        /// </summary>
        private enum Step
        {
            GoNext,         // コンティニュー
            Option,         // オプション
            Main,           // メイン
        }

        //-----------
        //フェード

        //フェードキー
        private string _VrFadeKey = "AmbassadorTrailInGameTitle";

        //フェード秒数
        private float _FadeTime = 1.2f;
        /// <summary>
        /// Counts down only during the GoNext step. Elsewhere it keeps whatever resetAlpha set, so
        /// in VR the fade alpha rate stays at 1 until the game is started.
        /// </summary>
        private float _FadeTimer = 0.0f;
        //-----------

        //オプションメニューのハンドル
        private app.MenuHandle _OptionMenuHandle;

        protected override void onAwake()
        {
            // ここでWindowが載っているSegmentを移動させる
            setSegment(GUISegmentOrder.StaffRollBG);
        }

        protected override void onStart()
        { }

        protected override void onOpen()
        {
            switch (Type)
            {
                case TypeEnum.MainMenu:
                    // ここでレイアウトを設定する
                    GUIControl.Component.View.StatePattern = 0;

                    // 始動時SEの再生
                    if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
                    {
                        SingletonBehavior<AAASceneTransitionController>.Instance.requestBGMState("MainMenu_In");
                    }

                    setupList();
                    break;
                case TypeEnum.InGame_VR:
                    setupList();
                    // Sets the timer to the full 1.2 seconds and pushes a rate of 1.2 / 1.2 = 1 to
                    // the VR fade keyed by _VrFadeKey.
                    resetAlpha();
                    SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "AAASceneTransition");
                    
                    //VR用フラグON
                    SingletonBehavior<app.vr.VrManager>.Instance.IsInGameTitle = true;

			        // 自分がオープンしたらレーダーの位置をリセットする
                    app.vr.VrServiceBase<app.vr.VrSystemService>.Instance.PositionReset();
                    break;

                // This form builds no list or step machine, so onOpenUpdate only counts DrawTime
                // down for it.
                case TypeEnum.InGame:
                    GUIControl.Component.View.StatePattern = 2;
                    // 描画時間設定
                    DrawTime = 7.0f;
                    break;
            }

            if (PanelElement != null)
            {
                // Japan and USA each get their own play state; every other region falls back to
                // the third.
                switch (RegionRecognizer.region)
                {
                    case RegionType.Japan:
                        PanelElement.PlayState = "BIOHAZARD_R";
                        break;
                    case RegionType.USA:
                        PanelElement.PlayState = "RESIDENTEVIL_R";
                        break;
                    default:
                        PanelElement.PlayState = "RESIDENTEVIL_TM";
                        break;
                }
                
            }
        }

        protected override void onClose()
        { }

        protected override void onClosed()
        {
            switch (Type)
            {
                case TypeEnum.InGame_VR:
                    // Puts the fade timer back to the full time, and the VR fade alpha rate back
                    // to 1, as the VR title closes.
                    resetAlpha();

                    //VR用フラグOFF
                    SingletonBehavior<app.vr.VrManager>.Instance.IsInGameTitle = false;
                    break;
            }
        }

        protected override void onOpenUpdate()
        {
            switch (Type)
            {
                case TypeEnum.MainMenu:
                case TypeEnum.InGame_VR:
                    procMainMenu();
                    break;

                case TypeEnum.InGame:
                    // 描画時間を減らす
                    DrawTime -= via.Application.ElapsedSecond;
                    // DrawTime falls by real elapsed seconds, so the InGame form lasts about seven
                    // seconds whatever the frame rate.
                    if (DrawTime <= 0.0f)
                    {
                        // メニュー破棄
                        SingletonBehavior<MenuManager>.Instance.closeAmbassadorTrialInGameTitle();
                    }
                    break;
            }

        }

        //=============================================================================
        //! リスト等のギミック群を生成して設定する
        //=============================================================================
        private void setupList()
        {
            //オブジェクト作成
            via.gui.GUIController guiControl = new via.gui.GUIController(GameObject);
            
            //ギミック群設定
            _List = new GUIElementCache<via.gui.SimpleList>("/c_btn/SimpleList", guiControl);
            if (_List.Element != null)
            {
                _List.Element.SelectionChanged = selectionChanged;
                _List.Element.Visible = true;
                _List.Element.Interactive = true;
            }

            //ステップ設定
            _Step.clearElement();
            // The step list is rebuilt on every open that calls setupList; only Option registers
            // an exit callback.
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain));
            _Step.addElement(new ProcStepHelper.Element((int)Step.GoNext, changeStepGoNext, updateStepGoNext));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Option, changeStepOption, updateStepOption, exitStepOption));

            // Entering Main runs changeStepMain, which makes the list interactive.
            _Step.changeStep((int)Step.Main);
        }

        private void selectionChanged()
        {
            MenuSound.triggerSystem(4070576157u);
        }

        //=============================================================================
        //! VR、メインメニューをプロセス
        //=============================================================================
        private void procMainMenu()
        {
            // Runs whichever step is current. In VR the fade alpha is then refreshed every frame
            // from the timer, so GoNext's countdown shows as a fade.
            _Step.update();

            switch (Type)
            {
                case TypeEnum.InGame_VR:
                    updateAlpha();
                    break;
            }
        }

        //=============================================================================
        //! ステップ「メインを」開始
        //=============================================================================
        private void changeStepMain(int breforeStep)
        {
            if (_List.Element != null)
            {
                _List.Element.Interactive = true;
            }
            via.debug.infoLine("ChangeMain");
        }

        //=============================================================================
        //! ステップ「メインを」更新
        //=============================================================================
        private void updateStepMain()
        {
            //カットインが開いている時は更新しない
            if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin())
            {
                // Decide presses are ignored until the menu manager reports the cutin closed.
                return;
            }
            
            //コマンド処理
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide))
            {
                //決定音
                MenuSound.triggerSystem(0xb35f5cd0);

                // The selected row index is cast straight to Step: row 0 gives GoNext and row 1
                // gives Option, while index 2 would give Main and leave the step unchanged.
                Step nextStep = (Step)_List.Element.SelectedIndex;
                if (nextStep != Step.Main)
                {
                    if (_List.Element != null)
                    {
                        // The list stays non-interactive during GoNext and Option;
                        // updateStepOption re-enables it when returning to Main.
                        _List.Element.Interactive = false;
                    }
                    _Step.changeStep((int)nextStep);
                }

                switch (nextStep)
                {
                    case Step.GoNext:
                        break;
                    case Step.Option:
                        break;
                }
            }
        }

        //=============================================================================
        //! ステップ「次へ行こう」開始
        //=============================================================================
        private void changeStepGoNext(int breforeStep)
        {
            switch (Type)
            {
                // Only the VR form closes its view at once; its VR fade then runs in
                // updateStepGoNext.
                case TypeEnum.InGame_VR:
                    //GUIを閉じる
                    GUIControl.Component.View.close();
                    break;
            }
        }

        //=============================================================================
        //! ステップ「次へ行こう」更新
        //=============================================================================
        private void updateStepGoNext()
        {
            // For example, with _FadeTime 1.2 and 0.4 seconds elapsed, the timer drops to 0.8 and
            // updateAlpha gives 0.8 / 1.2, about 0.67. The code below runs only once the timer
            // reaches 0. For MainMenu that is immediate, because its timer was never set.
            if (_FadeTimer > 0.0f)
            {
                _FadeTimer = System.Math.Max(_FadeTimer - via.Application.ElapsedSecond, 0.0f);
                return;
            }

            via.debug.infoLine("ChangeStartGame");//次へいく

            RequestClose = true;

            // With VR enabled, only the VR manager's UnMoutedPauseEnable flag is set; the
            // pre-movie game start is requested only outside VR.
            if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
            {
                //VR時は、スコープ化の間、ポーズ維持
                SingletonBehavior<app.vr.VrManager>.Instance.UnMoutedPauseEnable = true;
            }
            else if( SingletonBehavior<AAASceneTransitionController>.Instance != null)
            {
               SingletonBehavior<AAASceneTransitionController>.Instance.requestPreMovieGameStart();
            }

            GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
        }

        //=============================================================================
        //! フェードリセット
        //=============================================================================
        private void resetAlpha()
        {
            _FadeTimer = _FadeTime;
            updateAlpha();
        }

        //=============================================================================
        //! フェードの透明度を更新する
        //=============================================================================
        private void updateAlpha()
        {
            // Max keeps a negative timer from producing a negative rate; the result is 1 at a full
            // timer and 0 once the timer has run out.
            SingletonBehavior<MenuManager>.Instance.setAlphaRateVrFade((System.Math.Max(_FadeTimer, 0.0f)) / _FadeTime, _VrFadeKey);
        }

        //=============================================================================
        //! ステップ「オプションを」開始
        //=============================================================================
        private void changeStepOption(int breforeStep)
        {
            if (_List.Element != null)
            {
                _List.Element.Interactive = false;
            }
            via.debug.infoLine("ChangeOption");

            switch (Type)
            {
                case TypeEnum.InGame_VR:
                    // In VR the title moves to the Title segment while the option menu is open;
                    // exitStepOption moves it back to StaffRollBG.
                    setSegment(GUISegmentOrder.Title);
                    _OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.IngameTitle_VR, OptionMenu.OptionScreenType.Option, true);
                    break;
                default:
                    _OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.Ingame, OptionMenu.OptionScreenType.Option, true);
                    break;
            }
        }

        //=============================================================================
        //! ステップ「オプションを」更新
        //=============================================================================
        private void updateStepOption()
        {
            // Polls the handle every frame; once the option menu has closed, the list is
            // re-enabled and Main is entered again.
            if(_OptionMenuHandle.isClosed())
            {
                _List.Element.Interactive = true;
                _Step.changeStep((int)Step.Main);
            }
        }

        //=============================================================================
        //! ステップ「オプションを」終了
        //=============================================================================
        private void exitStepOption(int nextStep)
        {
            switch (Type)
            {
                case TypeEnum.InGame_VR:
                    setSegment(GUISegmentOrder.StaffRollBG);
                    break;
            }

        }
    }
}
