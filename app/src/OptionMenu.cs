/*
 * Runs a two-pane options screen. A left list of categories (_StepParam) chooses which right-hand
 * list of setting rows (an OptionList) or side panel is shown, across three screen kinds:
 * settings, bonus games, and store/ReNet features. A ProcStepHelper state machine holds the
 * current Step, and each Step is registered with a change callback, which receives the previous
 * step, and an update callback driven by _Step.update from onOpenUpdate. Cut-in dialogs and
 * sub-screens are therefore opened in a change callback and polled in the matching update until
 * they close. onOpen rebuilds every setting list from the system save data and hands five of them
 * to OptionManager. Cancel on the Main step applies and saves any changes, and waitClose then
 * polls each frame until saving and applying finish before the menu closes.
 */
using System;
using System.Collections.Generic;

namespace app {
    public class OptionMenu : MenuBase {
        // *** Static property and method ***
        public static readonly uint STRG_BACK = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
        public static readonly uint STRG_CURSOL = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
        public static readonly uint STRG_CHENGE_VALUE = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_CHENGE_VALUE");
        public static readonly uint STRG_DECIDE = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");
        public static readonly uint STRG_NOT_SELECT = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_NOT_SELECT");

        /// <summary>
        /// オプションメニューのステップ
        /// </summary>
        public enum Step {
            /// <summary>
            /// Each Step is cast to int and used as the ProcStepHelper state ID; StepParam rows
            /// also use it as the target of Decide. The implicit numbering runs Main=0, Controls=1
            /// … Default=7, Brightness=8 … BootFlow=11, VrOn=12, VrOff=13, so the explicit
            /// Birthday=14 matches the count it would get anyway. After ReNet=18 the values
            /// continue implicitly: ReNetCutinOn=19, ReNetCutinOff=20, ReNetCutinWeb=21, Manual=22,
            /// CeroZ=23.
            /// </summary>
            Main,

            // オプションメニュー画面
            Controls,           // 操作
            Display,            // 表示
            Audio,              // サウンド
            Language,           // 言語
            Graphics,           // グラフィック
            Record,             // レコード
            Default,            // デフォルトに戻す

            Brightness,         // 明るさ調整
            ScreenArea,         // 画面端調整
            KeyBind,            // キーバインド
            BootFlow,           // 起動フロー

            VrOn,               // VRをオンにする
            VrOff,              // VRをオフにする

            Birthday = 14,      // バースデー
            Kitchen2 = 15,      // キッチン２周年
            DLC1 = 16,          // DLC1

            Store = 17,         // ストアを開く
            ReNet = 18,         // ReNet
            ReNetCutinOn,       // ReNetオープンカットイン
            ReNetCutinOff,      // ReNetクローズカットイン
            ReNetCutinWeb,      // ReNetブラウザカットイン
            Manual,             // ブラウザで開く
            CeroZ,              // CeroZ
        }

        /// <summary>
        /// State machine for the whole menu. Only steps added through addElement in the
        /// setup*StepParam methods can be entered, so each screen kind registers its own set after
        /// calling clearElement.
        /// </summary>
        private ProcStepHelper _Step = new ProcStepHelper();
        /// <summary>
        /// Left-menu rows in display order. The left list's SelectedIndex indexes straight into
        /// this list in getNextStep, createRightPanel, updateMainGuideIcon and
        /// selectionChangedMain, so the list must be filled before setupLeftScrollList sets
        /// ItemCount from its Count.
        /// </summary>
        private List<StepParam> _StepParam = new List<StepParam>();

        /// <summary>
        /// Rows the left list shows before it needs scrolling. The scroll bar appears only when
        /// there are more than 7 rows, and the off-screen mask is hidden only when an in-game
        /// Option screen has exactly 7.
        /// </summary>
        private const int LeftMenuMaxRows = 7;     // 左メニューの最大行
        /// <summary>
        /// Minimum row count of the right list. createSubMenu sets ItemMax to max(item count, 10)
        /// and shows the scroll bar only above 10. For example, 16 control items give ItemMax 16
        /// and a visible bar, while 3 language items give ItemMax 10 with rows 3–9 blank.
        /// </summary>
        private const int RightMenuMaxRows = 10;   // 右メニューの行数
        public static readonly int RListMaxRow = 5; // 右メニュー項目の表示数

        /// <summary>
        /// Handle of the current yes/no cut-in. A change callback sets it, and the matching update
        /// callback polls MenuHandle.isClosed(), reads Result, and sets it back to null so a later
        /// step does not read an old result.
        /// </summary>
        private cutin.CutinHandle2Choice    _cutinHandle;
        /// <summary>
        /// Handle for the single-button cut-in, opened only when ReNet is switched on.
        /// updateStepReNetCutin checks both this and _cutinHandle, so changeStepReNetCutin nulls
        /// both before opening either one.
        /// </summary>
        private cutin.CutinHandle1Button    _cutin1ButtonHandle;
        /// <summary>
        /// Handles of full sub-screens opened from right-list button rows. Each matching update
        /// callback waits for its handle to report closed, then re-enables the right list and
        /// returns to the category the sub-screen came from.
        /// </summary>
        private MenuHandle _screenAreaHandle;     // 画面端調整
        private MenuHandle _screenKeyBind;        // キーバインド
        private MenuHandle _adjustBrightnessHandle; // 明るさ調整

        /// <summary>
        /// The right-hand list currently shown. It always points at one of the seven category lists
        /// below: onOpen starts it at the control list, and selectionChangedMain switches it.
        /// onClose disposes whichever list it points at and sets it to null.
        /// </summary>
        private OptionList _OptionList;
        private OptionList _OptionListControl;
        private OptionList _OptionListDisplay;
        private OptionList _OptionListAudio;
        private OptionList _OptionListLanguage;
        private OptionList _OptionListGraphics;
        private OptionList _OptionListRecord;
        private OptionList _OptionListDefault;

        /// <summary>
        /// Frames spent in the current step. It is reset to 0 on entering Main, Other or ReNet, and
        /// Cancel is read only once it exceeds 1. Trace: first update 0 becomes 1, second 1 becomes
        /// 2, third sees 2 &gt; 1, so Cancel is ignored for the first two update frames after any
        /// step change.
        /// </summary>
        private int _DisableCloseFrameCnt;

        private GUIElementCache<via.gui.Panel> _ElemOption;
        private GUIElementCache<via.gui.ScrollList> _LeftScrollList;
        private GUIElementCache<via.gui.Panel> _LeftFrameControl;
        private GUIElementCache<via.gui.ScrollBar> _LeftScrollBar;
        private GUIElementCache<via.gui.Rect> _LeftMenuMask;

        private GUIElementCache<via.gui.ScrollList> _RList;
        private GUIElementCache<via.gui.ScrollBar> _RScrollBar;
        private GUIElementCache<via.gui.Text> OptionTitleText;
        private GUIElementCache<via.gui.Panel> _RightPanelControl;
        private GUIElementCache<via.gui.SimpleList> _ReNetList;

        private DrawMessageParam _MsgParam = new DrawMessageParam();
        /// <summary>
        /// Prefix added to every _ElemOption PlayState: "M_" in MainMenu mode and empty otherwise.
        /// For example, "TO_SELECTION" is played as "M_TO_SELECTION" from the main menu and as
        /// "TO_SELECTION" in game.
        /// </summary>
        private string _MainMenuFix = "";

        /// <summary>
        /// System save data behind every bound option item through assignSaveDataItem.
        /// setRightMenuList fetches it first, so any setup method that reads _saveData must run
        /// after that fetch.
        /// </summary>
        private SystemData _saveData;

        /// <summary>
        /// Set by saveAndClose. While it is true, updateStepMain reacts to neither Decide nor
        /// Cancel, and waitClose polls each frame until the system save and OptionManager's apply
        /// have both finished; it then closes the menu and clears the flag so the close runs only
        /// once.
        /// </summary>
        private bool _waitSaveFlag;
        private float _waitSaveTime;

        /// <summary>
        /// Set only when opening in MainMenu mode. It keeps the left list unfocused and
        /// non-interactive until MenuManager reports that the title sub-menu camera transition has
        /// finished, which updateStepMain checks every frame.
        /// </summary>
        private bool IsWaitCameraTransitioning = false;

        /// <summary>
        /// Cancel pressed in the right list is stored here and acted on only when
        /// RightMenuScrollTimer is at or below 0, so the return to Main waits for a scroll that is
        /// still running.
        /// </summary>
        private bool RightMenuCancelFlag = false;
        /// <summary>
        /// Loaded with the right list's ScrollTime by rightMenuScrollEvent and reduced by DeltaTime
        /// in updateStepOther. The event flag skips the reduction on the frame the scroll started,
        /// so the full ScrollTime is counted from the next frame.
        /// </summary>
        private float RightMenuScrollTimer = 0f;
        private bool RightMenuScrollEventFlag = false;

        // VRモード変更フラグ
        private bool _changeVrMode = false;

        // オプションモードプロパティ
        public ModeDef Mode { get; set; }

        // オプション画面のタイプ(0:オプション, 1:追加ゲーム, 2:特別編集)
        public OptionScreenType OptionType { get; set; }

        /// <summary>
        /// コンフィグ画面が戻ったときに、親に戻るかどうか
        /// ( メインメニューに戻る -> true/ ゲーム画面に戻る -> false )
        /// </summary>
        public bool IsMainMenuReturn { get; set; }

        /// <summary>
        /// ゲーム開始時に最初に開くかどうか
        /// </summary>
        public bool isFirstSettingMenu { get; set; }

        /// <summary>
        /// オプション画面の表示パターン
        /// </summary>
        public enum OptionStatePattern {
            /// <summary>
            /// Default is 0 and Arabic is 1; setOptionStatePattern casts these to uint for the
            /// panel's StatePattern.
            /// </summary>
            Default,
            Arabic,
        }

        // VR用オプションアイテム
        internal OptionListItem _OptionListItemDynamicRangeControl = null;
        /// <summary>
        /// References to specific option items. They let the headphone handler, the VR lock
        /// callbacks and updateRotationSpeedItem change SelectIndex or IsDisable after the lists
        /// are built. Each is taken from Items[Count - 1] right after its item is added, so it is
        /// the instance the list holds.
        /// </summary>
        internal OptionListItem _OptionListItemSpeakerType = null;
        internal OptionListItem _OptionListItemVirtualSurround = null;
        /// <summary>
        /// Guards the WwiseDriver.HeadphoneEvent subscription. setAudioList runs on every open, and
        /// releaseAudioList in onClose removes headphoneEvent and clears the flag, so the handler
        /// is attached at most once at a time.
        /// </summary>
        internal bool _HeadphoneEventAdded = false;
        internal OptionListItem _OptionListItemAimAssist = null;
        internal OptionListItem _OptionListItemRotType = null;
        internal OptionListItem _OptionListItemRotSpeed_VR = null;
        internal OptionListItem _OptionListItemRotSpeed_VR_Ang = null;
        internal OptionListItem _OptionListItemHeadRot = null;
        internal OptionListItem _OptionListItemShake = null;
        internal OptionListItem _OptionListItemVrFilterMode = null;
        internal OptionListItem _OptionListItemVrFilterType = null;
        internal OptionListItem _OptionListItemVrFrontGuide = null;

        public ProcStepHelper getStep()
        {
            return _Step;
        }

        /// <summary>
        /// Caches GUI elements and wires list callbacks. It leaves each list it wires
        /// non-interactive; setupLeftScrollList and the step callbacks enable them later.
        /// </summary>
        protected override void onStart()
        {
            switchEnableGUIBehavior(GUIControl, true);

            OptionTitleText = new GUIElementCache<via.gui.Text>("c_option/m_title", GUIControl);

            _RList = new GUIElementCache<via.gui.ScrollList>("c_option/ScrollList", GUIControl);
            if (_RList.Element != null) {
                // The right list reports selection moves to selectionChangedSub, marks rows past
                // the end of the list as unselectable through searchSelectEvent, and starts the
                // Cancel delay timer through rightMenuScrollEvent.
                _RList.Element.SelectionChanged = selectionChangedSub;
                _RList.Element.SearchSelectEvent = searchSelectEvent;
                _RList.Element.ScrollEvent = rightMenuScrollEvent;
                _RList.Element.Interactive = false;
            }
            _RScrollBar = new GUIElementCache<via.gui.ScrollBar>("c_option/ScrollList/ScrollBar", GUIControl);

            if (_RScrollBar != null) {
                _RScrollBar.Element.Visible = false;
            }

            // Only the object named GUI_option wires the main-menu SimpleList. That list and the
            // left scroll list both report to selectionChangedMain.
            if (GameObject.Name == "GUI_option") {
                var item = new GUIElementCache<via.gui.Panel>("c_option/c_items", GUIControl);
                item.Element.PlayState = "MAINMENU";

                var mainMenu = new GUIElementCache<via.gui.SimpleList>("/c_option/c_items/c_item_MAINMENU", GUIControl);
                if (mainMenu != null) {
                    if (mainMenu.Element != null) {
                        mainMenu.Element.Interactive = false;
                        mainMenu.Element.SelectionChanged = selectionChangedMain;
                    }
                }
            }

            _LeftScrollList = new GUIElementCache<via.gui.ScrollList>("c_option/item_scroll", GUIControl);
            if (_LeftScrollList != null) {
                if (_LeftScrollList.Element != null) {
                    _LeftScrollList.Element.UseFocus = false;
                    _LeftScrollList.Element.Interactive = false;
                    _LeftScrollList.Element.SelectionChanged = selectionChangedMain;
                }
            }
            _LeftScrollBar = new GUIElementCache<via.gui.ScrollBar>("c_option/item_scroll/item_sb", GUIControl);
            if (_LeftScrollBar != null) {
                _LeftScrollBar.Element.Visible = false;
            }

            _LeftMenuMask = new GUIElementCache<via.gui.Rect>("c_option/item_scroll/mask", GUIControl);
            _LeftFrameControl = new GUIElementCache<via.gui.Panel>("c_option/item_scroll/c_frame", GUIControl);

            _RightPanelControl = new GUIElementCache<via.gui.Panel>("c_option/c_selection", GUIControl);
            _ReNetList = new GUIElementCache<via.gui.SimpleList>("c_option/c_selection/renet/SimpleList_RE", GUIControl);
            // The ReNet panel has two rows. Row 0 shows the URL title. Row 1 has a title and a
            // value text that starts at Off here, and changeStepReNetCutin switches that text
            // between On and Off.
            if (_ReNetList != null) {
                _ReNetList.Element.Interactive = false;
                _ReNetList.Element.UseFocus = false;
                _ReNetList.Element.SelectionChanged = selectionChangedReNet;
                var RE_0 = _ReNetList.Element.getObject("/SelectItem_RE0/renet/m_title") as via.gui.Text;
                var RE_1 = _ReNetList.Element.getObject("/SelectItem_RE1/renet/m_title") as via.gui.Text;
                var RE_2 = _ReNetList.Element.getObject("/SelectItem_RE1/renet/m_value") as via.gui.Text;
                RE_0.MessageId = via.gui.MsgID.Menu_Renet_Url;
                RE_1.MessageId = via.gui.MsgID.Menu_Renet_Change;
                RE_2.MessageId = via.gui.MsgID.Option_Com_Off;
            }
        }
        /// <summary>
        /// Reapplies the language-dependent layout and guide text after fonts load. It is skipped
        /// while the menu is closed, because _ElemOption is only created in onOpen.
        /// </summary>
        public void notifyFontLoadEnd() {
            if (IsOpen) {
                setOptionStatePattern();
                updateGuideIconExternal();
            }
        }
        public void setOptionStatePattern() {
            // Arabic as the message language selects pattern 1; every other language selects
            // pattern 0.
            _ElemOption.Element.StatePattern = via.gui.GUISystem.MessageLanguage == via.Language.Arabic ? (uint)OptionStatePattern.Arabic : (uint)OptionStatePattern.Default;
        }
        public void updateGuideIconExternal() {
            // Step 0 is Main, whose guide text comes from the selected left row. Every other step
            // shows the description of the selected right item.
            if (_Step.getStep() == 0) {
                updateMainGuideIcon();
            } else {
                updateSubGuideIcon();
            }
        }

        protected override void onOpen()
        {
            // Chooses the VR tracking parameter set from Mode: Ingame uses 0, IngameTitle_VR uses
            // 2, and MainMenu and MainMenu_VR fall to the default, 1. Nothing is set when VR is
            // off or VrGuiBehavior is null.
            if (vr.VrManager.IsEnableVRWithInstanceCheck && VrGuiBehavior != null) {
                switch(Mode){
                    case OptionMenu.ModeDef.Ingame:
                        VrGuiBehavior.setActiveTrackingParam((int)TrackingParamType.Ingame);
                        break;
                    case OptionMenu.ModeDef.IngameTitle_VR:
                        VrGuiBehavior.setActiveTrackingParam((int)TrackingParamType.IngameTitle);
                        break;
                    default:
                        VrGuiBehavior.setActiveTrackingParam((int)TrackingParamType.MainMenu);
                        break;
                }
            }

            // Cleared on every open, so a VR confirmation or main-menu return from an earlier
            // session cannot carry over.
            _changeVrMode = false;
            IsMainMenuReturn = false;

            setSegment(GUISegmentOrder.StaffRoll);
            // Only MainMenu mode displays the view explicitly, uses the "M_" state prefix and
            // waits for the camera transition. MainMenu_VR takes the in-game path here.
            if (Mode == ModeDef.MainMenu) {
                GUIControl.Component.View.display();
                _MainMenuFix = "M_";
                IsWaitCameraTransitioning = true;
            } else {
                _MainMenuFix = "";
            }
            // Created on each open. setOptionStatePattern and notifyFontLoadEnd depend on it
            // existing.
            _ElemOption = new GUIElementCache<via.gui.Panel>("c_option", GUIControl);
            _ElemOption.Element.PlayState = _MainMenuFix + "ITEM_ACTIVE";
            setOptionStatePattern();

            /// メインメニュー項目のアニメーション
            string parentState = Mode == ModeDef.MainMenu ? "MAINMENU" : "INGAME";
            // MainMenu and MainMenu_VR use "MAINMENU" and the other modes use "INGAME", with "_PC"
            // appended on PC. For example, MainMenu_VR on PC gives "MAINMENU_PC".
            if (Mode == ModeDef.MainMenu_VR) {
                parentState = "MAINMENU";
            }
            if (OptionManager.isPlatformPC()) {
                parentState += "_PC";
            }

            // Sets the items panel's state without playing it, then hides it. The cache object
            // itself is not kept.
            new GUIElementCache<via.gui.Panel>("c_option/c_items", GUIControl) {
                Element = { PlayState = parentState, Play = false },
            }.Element.Visible = false;

            /// 機能別メニュー
            if (OptionType == OptionScreenType.SpecialFeature) {
                // The screen kind decides the title, the left rows and the registered steps.
                // ExtraGame and SpecialFeature also replace the right list with the side panel
                // through createRightPanel.
                OptionTitleText.Element.MessageId = via.gui.MsgID.Menu_Title_SpecialFeature;
                setupSpecialFeatureStepParam();
                createRightPanel();
            } else if (OptionType == OptionScreenType.ExtraGame) {
                OptionTitleText.Element.MessageId = via.gui.MsgID.Menu_Title_ExtraGame;
                setupExtraGameStepParam();
                createRightPanel();
            } else {
                OptionTitleText.Element.MessageId = via.gui.MsgID.Menu_Title_Option;
                setupOptionMenuStepParam();
            }
            // Builds all seven right-hand lists. It must run before the next line, because
            // _OptionListControl is created in here.
            setRightMenuList();

            // The right list starts on the control list whatever the screen kind. In the ExtraGame
            // and SpecialFeature screens the right list is hidden by createRightPanel, so it is
            // not seen there.
            _OptionList = _OptionListControl;

            _OptionList.SelectIndex = 0;
            _OptionList.valueRefresh();
            _OptionList.setActive(0);

            // Sizes and labels the right list for the list just chosen. It must follow the
            // assignment above, because it reads _OptionList.Items.
            createSubMenu();

            /// 画面表示開始
            /// GuideIconを出す
            var setting = new GuideIcon.SettingData();
            setting.GuideID = "guide0";
            setting.VrShowGuideMessage = true;
            startGuideIcon(setting);

            /// Save/Load
            _waitSaveFlag = false;

            // Called on each open before any value can change. saveAndClose later asks
            // isChangeValue on the same manager whether to write the save.
            SingletonBehavior<OptionManager>.Instance.setBeforeValue();
            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = true;

            // Entering Main runs changeStepMain, which sets the left list's focus, shows the guide
            // for row 0 and fills the right list's values.
            _Step.changeStep((int)Step.Main);
        }

        protected override void onClose()
        {
            // Hides the menu and ends the guide, then unsubscribes headphoneEvent before disposing
            // the shown list. The other category lists stay referenced until the next onOpen
            // replaces them.
            setDraw(false);
            endGuideIcon();
            releaseAudioList();
            if (_OptionList != null) {
                _OptionList.dispose();
                _OptionList = null;
            }
            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = false;
        }

        protected override void onClosed() {
            base.onClosed();
            // If reloadFlag was raised while the menu was open, this clears it and reopens the
            // menu, and onOpen then rebuilds every list from the save data.
            if (SingletonBehavior<OptionManager>.Instance.reloadFlag) {
                SingletonBehavior<OptionManager>.Instance.reloadFlag = false;
                open();
            }
        }

        /// <summary>
        /// 左メニューのパラメータ設定 (オプションメニュー用)
        /// </summary>
        private void setupOptionMenuStepParam()
        {
            // Option-screen rows: Controls, Display, Audio and Language, then Graphics on PC only,
            // Record only in game outside AAASceneTransitionController and not the first-setting
            // menu, then Default. In game on PC this gives 7 rows; on a console from the main menu
            // it gives 5.
            _StepParam.Clear();
            _StepParam.Add(new StepParam(Step.Controls, via.gui.MsgID.Option_Title_Ctrl, via.gui.MsgID.Option_Title_Ctrl_Desc));
            _StepParam.Add(new StepParam(Step.Display , via.gui.MsgID.Option_Title_Display, via.gui.MsgID.Option_Title_Display_Desc));
            _StepParam.Add(new StepParam(Step.Audio   , via.gui.MsgID.Option_Title_Audio, via.gui.MsgID.Option_Title_Audio_Desc));
            _StepParam.Add(new StepParam(Step.Language, via.gui.MsgID.Option_Title_Lang, via.gui.MsgID.Option_Title_Lang_Desc));
            if (OptionManager.isPlatformPC()) {
                _StepParam.Add(new StepParam(Step.Graphics, via.gui.MsgID.Option_Title_Graphic, via.gui.MsgID.Option_Title_Graphic_Desc));
            }
            if ((Mode == ModeDef.Ingame) && !AAASceneTransitionController.EnableBehavior && !isFirstSettingMenu) {
                _StepParam.Add(new StepParam(Step.Record  , via.gui.MsgID.Option_Title_Recoed, via.gui.MsgID.Option_Title_Record_Desc));
            }
            _StepParam.Add(new StepParam(Step.Default , via.gui.MsgID.Option_Title_Default, via.gui.MsgID.Option_Title_Default_Desc));

            // Besides the row steps, this registers Brightness, ScreenArea, KeyBind (PC only),
            // VrOn and VrOff. No left row points at them; they are entered through the public
            // changeStep, and each returns to Display or Controls when done.
            _Step.clearElement();
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Controls, changeStepOther, updateStepOther));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Display, changeStepOther, updateStepOther));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Audio, changeStepOther, updateStepOther));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Language, changeStepOther, updateStepOther));
            if (OptionManager.isPlatformPC()) {
                _Step.addElement(new ProcStepHelper.Element((int)Step.Graphics, changeStepOther, updateStepOther));
                _Step.addElement(new ProcStepHelper.Element((int)Step.KeyBind, changeStepKeyBind, updateStepKeyBind));
            }
            if ((Mode == ModeDef.Ingame) && !AAASceneTransitionController.EnableBehavior) {
                _Step.addElement(new ProcStepHelper.Element((int)Step.Record, changeStepOther, updateStepOther));
            }
            _Step.addElement(new ProcStepHelper.Element((int)Step.Default   , changeStepDefault, updateStepDefault));
            _Step.addElement(new ProcStepHelper.Element((int)Step.Brightness, changeStepBrightness, updateStepBrightness));
            _Step.addElement(new ProcStepHelper.Element((int)Step.ScreenArea , changeStepScreenArea, updateStepScreenArea));
            _Step.addElement(new ProcStepHelper.Element((int)Step.VrOn      , changeStepVrOn, updateStepVrOn));
            _Step.addElement(new ProcStepHelper.Element((int)Step.VrOff     , changeStepVrOff, updateStepVrOff));

            setupLeftScrollList();

            // The settings screen shows the right setting list and hides the side panel that the
            // other two screen kinds use.
            _RList.Element.Visible = true;
            _RightPanelControl.Element.Visible = false;
        }

        /// <summary>
        /// 左メニューのパラメータ設定 (ボーナス用)
        /// </summary>
        private void setupExtraGameStepParam() {
            // Bonus rows. Decide on a row jumps to the Step stored in it, through getNextStep.
            _StepParam.Clear();
            _StepParam.Add(new StepParam(Step.Birthday, via.gui.MsgID.Menu_BONUS_Extra  , via.gui.MsgID.Menu_BONUS_Extra_Desc));
            _StepParam.Add(new StepParam(Step.Kitchen2, via.gui.MsgID.Menu_BONUS_Kitchen2, via.gui.MsgID.Menu_BONUS_Kitchen2_Desc));
            _StepParam.Add(new StepParam(Step.Kitchen2, via.gui.MsgID.Menu_BONUS_DLC1       , via.gui.MsgID.Menu_BONUS_Dlc_Desc));

            // Only Main and the three bonus steps are registered, so none of the settings steps
            // can be entered on this screen.
            _Step.clearElement();
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main    , changeStepMain, updateStepMain));         // メインへ戻る
            _Step.addElement(new ProcStepHelper.Element((int)Step.Birthday, changeStepBirthday, updateStepBirthday)); // バースデー
            _Step.addElement(new ProcStepHelper.Element((int)Step.Kitchen2, changeStepKitchen2, updateStepKitchen2)); // キッチン２周年
            _Step.addElement(new ProcStepHelper.Element((int)Step.DLC1    , changeStepDLC1      , updateStepDLC1));       // DLC1

            setupLeftScrollList();
        }

        /// <summary>
        /// 左メニューのパラメータ設定 (製品関連機能用)
        /// </summary>
        private void setupSpecialFeatureStepParam() {
            // Feature rows: a store row whose texts depend on the platform (PS4, XBOXONE,
            // otherwise PC), a ReNet row, and Manual and CeroZ rows on XBOXONE only. So PS4 and PC
            // get 2 rows and XBOXONE gets 4.
            _StepParam.Clear();
            if (OptionManager.isPlatformPS4()) {
                _StepParam.Add(new StepParam(Step.Store , via.gui.MsgID.Menu_More_Store_PS, via.gui.MsgID.Menu_More_Store_PS_Desc));        // ストアを開く
            } else if (OptionManager.isPlatformXBOXONE()) {
                _StepParam.Add(new StepParam(Step.Store , via.gui.MsgID.Menu_More_Store_Xone, via.gui.MsgID.Menu_More_Store_Xone_Desc));     // ストアを開く
            } else {
                _StepParam.Add(new StepParam(Step.Store, via.gui.MsgID.Menu_More_Store_PC, via.gui.MsgID.Menu_More_Store_PC_Desc));                // ストアを開く
            }
            _StepParam.Add(new StepParam(Step.ReNet , via.gui.MsgID.Menu_More_Renet    , via.gui.MsgID.Menu_More_Renet_Desc));                // ReNetを開く
            if(OptionManager.isPlatformXBOXONE()) {
                _StepParam.Add(new StepParam(Step.Manual, via.gui.MsgID.Menu_More_Help, via.gui.MsgID.Menu_More_Help_Desc));               // ブラウザで公式ページを開く
            }
            if (OptionManager.isPlatformXBOXONE()) {
                _StepParam.Add(new StepParam(Step.CeroZ, via.gui.MsgID.Menu_More_Ceroz, via.gui.MsgID.Menu_More_Ceroz_Desc));               // CeroZ
            }

            // The three ReNet cut-in steps have no row. updateStepReNet enters them from the ReNet
            // panel, and each returns to ReNet once its dialog closes.
            _Step.clearElement();
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main     , changeStepMain, updateStepMain));        // メインへ戻る
            _Step.addElement(new ProcStepHelper.Element((int)Step.Store    , changeStepStore, updateStepStore));      // ストアを開く
            _Step.addElement(new ProcStepHelper.Element((int)Step.ReNet    , changeStepReNet, updateStepReNet));      // Renetを開く
            _Step.addElement(new ProcStepHelper.Element((int)Step.ReNetCutinOn , changeStepReNetCutin, updateStepReNetCutin)); // ReNetオープンカットイン
            _Step.addElement(new ProcStepHelper.Element((int)Step.ReNetCutinOff, changeStepReNetCutin, updateStepReNetCutin)); // ReNetクローズカットイン
            _Step.addElement(new ProcStepHelper.Element((int)Step.ReNetCutinWeb, changeStepReNetCutin, updateStepReNetCutin)); // ReNetブラウザカットイン
            _Step.addElement(new ProcStepHelper.Element((int)Step.Manual, changeStepManual, updateStepManual));   // ブラウザで開く
            _Step.addElement(new ProcStepHelper.Element((int)Step.CeroZ    , changeStepCeroZ, updateStepCeroZ));      // CeroZ

            setupLeftScrollList();
        }

        private void setupLeftScrollList()
        {
            // Makes the left list live and sizes it. ItemCount and ItemMax both equal the row
            // count, and selection and cursor start at row 0, so SelectedIndex stays within
            // _StepParam.
            _LeftScrollList.Element.Interactive = true;
            _LeftScrollList.Element.Visible = true;
            _LeftScrollList.Element.UseFocus = true;

            _LeftScrollList.Element.ItemCount = (uint)_StepParam.Count;
            _LeftScrollList.Element.ItemMax = (uint)_StepParam.Count;
            _LeftScrollList.Element.SelectedIndex = 0;
            _LeftScrollList.Element.CursorIndex = 0;
            foreach (var item in _LeftScrollList.Element.Items)
            {
                // The list may hold more item objects than rows. Only objects whose ListIndex is
                // below the row count get a label.
                if (item.ListIndex < _StepParam.Count)
                {
                    var param = _StepParam[item.ListIndex];
                    var textM = item.getObject("/m_item") as via.gui.Text;
                    textM.MessageId = param.GUIElemMsgID;
                }
            }

            // 左メニューのスクロールバー表示
            _LeftScrollBar.Element.Visible = _StepParam.Count > LeftMenuMaxRows;

            // 左メニュー画面外マスク
            if ((OptionType == OptionScreenType.Option) && Mode == ModeDef.Ingame && _StepParam.Count == LeftMenuMaxRows ) {
                // The mask is hidden only when an in-game settings screen has exactly 7 rows;
                // every other combination keeps it shown.
                _LeftMenuMask.Element.Visible = false;
            } else {
                _LeftMenuMask.Element.Visible = true;
            }

            // フレーム描画状態
            switch ((LeftFrameState)_StepParam.Count)
            {
                // The row count is cast straight to LeftFrameState. Counts 4–7 select the frame
                // states FOUR to SEVEN, and any other count falls to DEFAULT, for example 2 rows
                // on PS4 features or 3 bonus rows.
                case LeftFrameState.FOUR:
                    _LeftFrameControl.Element.PlayState = LeftFrameState.FOUR.ToString();
                    break;
                case LeftFrameState.FIVE:
                    _LeftFrameControl.Element.PlayState = LeftFrameState.FIVE.ToString();
                    break;
                case LeftFrameState.SIX:
                    _LeftFrameControl.Element.PlayState = LeftFrameState.SIX.ToString();
                    break;
                case LeftFrameState.SEVEN:
                    _LeftFrameControl.Element.PlayState = LeftFrameState.SEVEN.ToString();
                    break;
                default:
                    _LeftFrameControl.Element.PlayState = LeftFrameState.DEFAULT.ToString();
                    break;
            }
        }

        private Step getNextStep()
        {
            // Returns Main when the left list element is missing. Otherwise it returns the Step of
            // the selected row, relying on SelectedIndex staying below the row count set in
            // setupLeftScrollList.
            if (_LeftScrollList.Element == null)
            {
                return Step.Main;
            }
            else
            {
                return _StepParam[_LeftScrollList.Element.SelectedIndex].Step;
            }
        }

        /// <summary>
        /// FOUR to SEVEN are numbered so that a row count converts to them directly. DEFAULT is 0.
        /// </summary>
        public enum LeftFrameState
        {
            DEFAULT,        // デフォルトパターン
            FOUR = 4,       // 画面上の項目です
            FIVE,           // 画面上の項目です
            SIX,            // 画面上の項目です
            SEVEN,          // 画面上の項目です
        }

        /// <summary>
        /// Describes one left row: the Step Decide moves to, the label message, and the guide
        /// description shown while the row is selected.
        /// </summary>
        private class StepParam
        {
            public Step Step;
            public string GUIElemName;
            public System.Guid GUIElemMsgID;
            public System.Guid GuideDescriptMsgID;

            /// <summary>
            /// Label given as a message ID; GUIElemName is left empty.
            /// </summary>
            public StepParam(Step step, Guid elemMsgID, Guid guideMsgID)
            {
                Step = step;
                GUIElemMsgID = elemMsgID;
                GUIElemName = "";
                GuideDescriptMsgID = guideMsgID;
            }

            /// <summary>
            /// Label given as a GUI element name; the message ID is set to Guid.Empty.
            /// </summary>
            public StepParam(Step step, string elemName, Guid guideMsgID)
            {
                Step = step;
                GUIElemMsgID = Guid.Empty;
                GUIElemName = elemName;
                GuideDescriptMsgID = guideMsgID;
            }
        }

        protected void changeStepMain(int breforeStep)
        {
            // While the main-menu camera is still moving, the left list stays locked;
            // updateStepMain unlocks it once the transition ends.
            if (IsWaitCameraTransitioning) {
                _LeftScrollList.Element.UseFocus = false;
                _LeftScrollList.Element.Interactive = false;
            } else {
                _LeftScrollList.Element.UseFocus = true;
                _LeftScrollList.Element.Interactive = true;
            }
            // Main owns input, so the right list loses focus and interaction until a category step
            // takes it back.
            _RList.Element.Interactive = false;
            _RList.Element.UseFocus = false;

            _DisableCloseFrameCnt = 0;

            // Refreshes the guide for the selected left row and the right list's value texts, so
            // values changed in a sub-step show on return.
            updateMainGuideIcon();
            updateSubMenu();
        }

        protected void updateStepMain()
        {
            // Nothing is processed while a cut-in is still open.
            if (SingletonBehavior<MenuManager>.Instance.isClosedCutin() == false) {
                return;
            }

            // Waits here each frame until the title camera transition ends, then unlocks the left
            // list once and clears the flag.
            if (IsWaitCameraTransitioning) {
                if (!SingletonBehavior<MenuManager>.Instance.isTitleSubMenuCameraTransitioning()) {
                    _LeftScrollList.Element.UseFocus = true;
                    _LeftScrollList.Element.Interactive = true;
                    IsWaitCameraTransitioning = false;
                } else {
                    return;
                }
            }

            // Locks the left list while OptionManager is applying values.
            _LeftScrollList.Element.Interactive = !SingletonBehavior<OptionManager>.Instance.isApplying();
            // The record list is refreshed every frame so that formatted entries such as play time
            // are recomputed live.
            if (_OptionList == _OptionListRecord) {
                updateSubMenu();
            }
            // After the two-frame guard, Cancel starts save-and-close, unless a save is already
            // pending.
            if (_DisableCloseFrameCnt > 1) {
                // コンフィグ終了
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true) && !_waitSaveFlag) {
                    saveAndClose();
                    return;
                }
            } else {
                ++_DisableCloseFrameCnt;
            }
            // Decide plays a sound, locks the left list and enters the Step of the selected row.
            // The new step's change callback decides what becomes interactive.
            if (!_waitSaveFlag) {
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true)) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
                    Step nextStep = getNextStep();
                    _LeftScrollList.Element.Interactive = false;
                    _Step.changeStep((int)nextStep);
                    return;
                }
            }

            // Runs every frame in Main, so a pending save finishes and closes the menu here.
            waitClose();
        }

        private void waitClose() {
            // Acts only when a save was requested and both the system save and the option apply
            // are done. MainMenu mode sets IsMainMenuReturn, which stops step updates in
            // onOpenUpdate, without setting RequestClose. MainMenu_VR sets both. Every other mode
            // sets RequestClose only.
            if (_waitSaveFlag && !SingletonBehavior<SaveDataManager>.Instance.isNowSystemSaving() && !SingletonBehavior<OptionManager>.Instance.isApplying()) {
                MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Back);
                if (Mode == ModeDef.MainMenu) {
                    _LeftScrollList.Element.UseFocus = false;
                    IsMainMenuReturn = true;
                    endGuideIcon();
                } else if (Mode == ModeDef.MainMenu_VR) {
                    IsMainMenuReturn = true;
                    endGuideIcon();
                    RequestClose = true;
                } else {
                    RequestClose = true;
                }
                _waitSaveFlag = false;
            }
        }

        private void reqeuestVrModeChange(bool enable) {
            // In game, the pause menu is closed first. The start or stop flow is requested only if
            // a VrManager instance exists.
            if (Mode == ModeDef.Ingame) {
                SingletonBehavior<MenuManager>.Instance.closePauseMenu();
            }
            if (SingletonBehavior<vr.VrManager>.Instance != null) {
                if (enable) {
                    SingletonBehavior<vr.VrManager>.Instance.requestStartFlow();
                } else {
                    SingletonBehavior<vr.VrManager>.Instance.requestStopFlow();
                }
            }
        }

        private void saveAndClose() {
            // Locks the left list so no new step starts while saving.
            _LeftScrollList.Element.Interactive = false;

            _waitSaveTime = 0f;
            // Saves when OptionManager reports a changed value or a VR switch was confirmed;
            // otherwise it only logs that nothing is saved. Values are applied to the save data in
            // both saving cases, but the file save is requested only outside
            // AAASceneTransitionController. _waitSaveFlag is set either way so that waitClose
            // finishes the close.
            if (SingletonBehavior<OptionManager>.Instance.isChangeValue() || _changeVrMode) {
                _saveData.applyAllItem();
                if (!AAASceneTransitionController.EnableBehavior) {
                    SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
                }
            }
            else
            {
                via.debug.traceLine("値が変更され無かったのでセーブしません");
            }
            _waitSaveFlag = true;
        }

        protected void changeStepOther(int beforeStep)
        {
            // Coming from Main plays the slide-to-list animation. Returning from a sub-screen such
            // as Brightness, which calls changeStep(Display), plays SELECTION_ACTIVE instead.
            if (beforeStep == (int)Step.Main) {
                _ElemOption.Element.PlayState = _MainMenuFix + "TO_SELECTION";
            }
            else {
                _ElemOption.Element.PlayState = _MainMenuFix + "SELECTION_ACTIVE";
            }
            // The right list takes focus and input from the left list.
            _LeftScrollList.Element.Interactive = false;
            _RList.Element.Interactive = true;
            _RList.Element.UseFocus = true;

            updateSubGuideIcon();

            // Clears any Cancel latch, scroll wait and frame guard left over from an earlier visit
            // to a category.
            RightMenuCancelFlag = false;
            RightMenuScrollEventFlag = false;
            RightMenuScrollTimer = 0f;
            _DisableCloseFrameCnt = 0;
        }

        protected void updateStepOther()
        {
            // updateSubMenu runs the list's own update, which may change the step, for example
            // when a button row opens a sub-screen. If the step changed, the rest belongs to the
            // old step and is skipped.
            int beforeStep = _Step.getStep();
            updateSubMenu();
            if (_Step.getStep() != beforeStep) {
                return;
            }

            // The right list is locked while OptionManager is applying values, and the Cancel
            // check below reads this Interactive value.
            _RList.Element.Interactive = !SingletonBehavior<OptionManager>.Instance.isApplying();
            if (_DisableCloseFrameCnt > 1) {
                // 右メニューリスト閉じる
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true) && _RList.Element.Interactive) {
                    // Cancel is only latched here, together with a callApply on the
                    // caption-language save entry. The return to Main happens below once no scroll
                    // is in progress.
                    RightMenuCancelFlag = true;
                    _saveData.Lang_Caption.callApply(-9999);
                }
            }
            else {
                ++_DisableCloseFrameCnt;
            }
            // With Cancel latched and the scroll timer at or below 0, this plays the back sound
            // and animation and returns to Main. If a scroll is still running, the latch stays and
            // the check repeats next frame.
            if (RightMenuCancelFlag) {
                if (RightMenuScrollTimer <= 0f) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Back);
                    _ElemOption.Element.PlayState = _MainMenuFix + "TO_ITEM";
                    _Step.changeStep((int)Step.Main);
                    return;
                }
            }
            // The timer is not reduced on the frame a scroll event arrives, only on later frames,
            // down to 0 or just below.
            if (RightMenuScrollEventFlag) {
                RightMenuScrollEventFlag = false;
            } else if (RightMenuScrollTimer > 0f) {
                RightMenuScrollTimer -= via.Application.DeltaTime;
            }
        }

        /// <summary>
        /// Opens the reset confirmation cut-in. updateStepDefault reads its result.
        /// </summary>
        protected void changeStepDefault(int breforeStep)
        {
            /// カットイン「以下の設定を初期値にもどしますか」
            _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_Title_Default_Confirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
        }

        protected void updateStepDefault()
        {
            // Select1 resets every item to its default for the current Mode. Either answer unlocks
            // the left list and returns to Main, and the handle is cleared.
            if (_cutinHandle.MenuHandle.isClosed())
            {
                if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1)
                {
                    _saveData.setDefaultAllItem(Mode, true);
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                }
                else
                {
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                }
                _cutinHandle = null;
            }
        }

        protected void changeStepBrightness(int breforeStep)
        {
            // 左右決定入力の無効化
            _RList.Element.Interactive = false;
            // The right list is locked while the brightness screen is open. updateStepBrightness
            // returns to Display when that screen reports IsClosed.
            _adjustBrightnessHandle = SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.Normal);
        }

        protected void updateStepBrightness()
        {
            if (_adjustBrightnessHandle.getMenu<AdjustBrightnessGUI>().IsClosed)
            {
                _RList.Element.Interactive = true;
                _Step.changeStep((int)Step.Display);
            }
        }

        protected void changeStepScreenArea(int breforeStep) {
            // The right list is hidden as well as locked while the screen-area adjuster is open.
            _RList.Element.Visible = false;
            _RList.Element.Interactive = false;
            _screenAreaHandle = SingletonBehavior<MenuManager>.Instance.openScreenAreaAdjustGUI( ScreenAreaAdjustGUI.ModeDef.Normal );
        }

        protected void updateStepScreenArea() {
            // On close, this restarts the guide icon, shows and unlocks the right list and returns
            // to Display.
            if (_screenAreaHandle.isClosed()) {
                var setting = new GuideIcon.SettingData();
                setting.GuideID = "guide0";
                setting.VrShowGuideMessage = true;
                startGuideIcon(setting);
                _RList.Element.Visible = true;
                _RList.Element.Interactive = true;
                _Step.changeStep((int)Step.Display);
            }
        }

        protected void changeStepKeyBind(int breforeStep) {
            // Same pattern as screen area, for the key-binding screen; when it closes, control
            // returns to Controls instead of Display.
            _RList.Element.Visible = false;
            _RList.Element.Interactive = false;
            _screenKeyBind = SingletonBehavior<MenuManager>.Instance.openOptionKeyBind();
        }

        protected void updateStepKeyBind() {
            if (_screenKeyBind.isClosed()) {
                var setting = new GuideIcon.SettingData();
                setting.GuideID = "guide0";
                setting.VrShowGuideMessage = true;
                startGuideIcon(setting);
                _RList.Element.Visible = true;
                _RList.Element.Interactive = true;
                _Step.changeStep((int)Step.Controls);
            }
        }

        protected void changeStepVrOn( int breforeStep ) {
            // 左右決定入力の無効化
            _RList.Element.Interactive = false;
            // The confirmation text differs for in-game and out-of-game switching. VrOff uses its
            // own pair of messages.
            if (Mode == ModeDef.Ingame) {
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_Confirm1, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            } else {
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_Confirm0, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            }
        }

        protected void updateStepVrOn() {
            // waitClose runs first each frame. After a confirmed switch, a VR event calls
            // saveAndClose, and later frames only wait here for the save to finish, returning
            // early at the null check below.
            waitClose();
            if (_cutinHandle == null) {
                return;
            }
            if (_cutinHandle.MenuHandle.isClosed()) {
                if ( _cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
                    // All three VR result handlers are attached, and each detaches all three when
                    // it fires. _changeVrMode is set so that saveAndClose saves even if no option
                    // value changed.
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartSuccess += onVrModeStartSuccess;
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartFailed += onVrModeStartFailed;
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStopSuccess += onVrModeStopSuccess;
                    reqeuestVrModeChange(true);
                    _changeVrMode = true;
                } else {
                    _RList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Display);
                }
                // Cleared whatever the answer, so on later frames only waitClose runs.
                _cutinHandle = null;
            }
        }

        protected void changeStepVrOff(int breforeStep) {
            // 左右決定入力の無効化
            _RList.Element.Interactive = false;
            if (Mode == ModeDef.Ingame) {
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_Confirm3, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            } else {
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_VR_Confirm2, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            }
        }

        protected void updateStepVrOff()
        {
            // Same flow as updateStepVrOn, but confirming requests that the VR flow stop.
            waitClose();
            if (_cutinHandle == null) {
                return;
            }
            if (_cutinHandle.MenuHandle.isClosed()) {
                if ( _cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartSuccess += onVrModeStartSuccess;
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartFailed += onVrModeStartFailed;
                    vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStopSuccess += onVrModeStopSuccess;
                    reqeuestVrModeChange(false);
                    _changeVrMode = true;
                } else {
                    _RList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Display);
                }
                _cutinHandle = null;
            }
        }

        /// <summary>
        /// バースデー
        /// </summary>
        protected void changeStepBirthday(int breforeStep)
        {
            // Requests a chapter jump. The matching update callback is empty, so the menu stays in
            // this step until something else changes it.
            SingletonBehavior<GameManager>.Instance.chapterJumpRequest("BirthdayMaster", false);
        }

        protected void updateStepBirthday()
        {
        }

        /// <summary>
        /// キッチン２周年
        /// </summary>
        protected void changeStepKitchen2(int breforeStep)
        {
        }

        protected void updateStepKitchen2()
        {
            // The change callback does nothing, so this step returns to Main on its first update.
            _Step.changeStep((int)Step.Main);
        }

        /// <summary>
        /// DLC1
        /// </summary>
        protected void changeStepDLC1(int breforeStep)
        {
        }

        protected void updateStepDLC1()
        {
            // Like Kitchen2, this step returns to Main on its first update.
            _Step.changeStep((int)Step.Main);
        }

        /// <summary>
        /// ストアを開く
        /// </summary>
        protected void changeStepStore(int breforeStep)
        {
            // The caution text depends on the platform: PS4 and XBOXONE have their own, and
            // everything else uses the PC message.
            System.Guid cautionMessage = via.gui.MsgID.Cutin_Store_PC;
            if (OptionManager.isPlatformPS4()) {
                cautionMessage = via.gui.MsgID.Cutin_Store_PS;
            } else if (OptionManager.isPlatformXBOXONE()) {
                cautionMessage = via.gui.MsgID.Cutin_Store_Xone;
            }
            _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(cautionMessage, via.gui.MsgID.Com_Yes, via.gui.MsgID.Com_No, true, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            _LeftScrollList.Element.Interactive = false;
        }

        protected void updateStepStore()
        {
            // Select1 requests the store with argument false, where CeroZ passes true. Either
            // answer unlocks the left list and returns to Main.
            if (_cutinHandle.MenuHandle.isClosed())
            {
                if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1)
                {
                    SingletonBehavior<GameManager>.Instance.requestStoreOpen(false);
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                }
                else
                {
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                }
                _cutinHandle = null;
            }
        }

        /// <summary>
        /// ReNet
        /// </summary>
        protected void changeStepReNet(int beforeStep)
        {
            // Entering from Main resets the ReNet panel to row 0 and plays the slide animation.
            // Returning from a ReNet cut-in keeps the current row.
            if (beforeStep == (int)Step.Main) {
                _ElemOption.Element.PlayState = _MainMenuFix + "TO_SELECTION";
                _ReNetList.Element.setSelectedIndexSkipFocus(0);
            }
            else {
                _ElemOption.Element.PlayState = _MainMenuFix + "SELECTION_ACTIVE";
            }

            // The ReNet list takes input in place of the left list, and the frame guard is
            // restarted.
            _LeftScrollList.Element.Interactive = false;
            _ReNetList.Element.Interactive = true;
            _ReNetList.Element.UseFocus = true;

            _DisableCloseFrameCnt = 0;

            updateReNetGuideIcon();

        }

        protected void updateStepReNet()
        {
            // After the two-frame guard, Cancel releases the ReNet list and returns to Main with
            // the TO_ITEM animation.
            if (_DisableCloseFrameCnt > 1) {
                // コンフィグ終了
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true)) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Back);
                    _ReNetList.Element.Interactive = false;
                    _ReNetList.Element.UseFocus = false;
                    _ElemOption.Element.PlayState = _MainMenuFix + "TO_ITEM";
                    changeStep(Step.Main);
                    return;
                }
            }
            else {
                ++_DisableCloseFrameCnt;
            }

            // Row 0 opens the browser confirmation on Decide.
            if (_ReNetList.Element.SelectedIndex == 0) {      // 住民登録
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true)) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
                    changeStep(Step.ReNetCutinWeb);
                    return;
                }
            }
            else {                                            // オープンON/OFF
                // Row 1 turns ReNet off with Left and on with Right. isRepeat is used, so a held
                // direction repeats.
                if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Left, true)) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.ChangeValue);
                    changeStep(Step.ReNetCutinOff);
                    return;
                }
                else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Right, true)) {
                    MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.ChangeValue);
                    changeStep(Step.ReNetCutinOn);
                    return;
                }
            }
        }

        /// <summary>
        /// ReNetオープンON/OFF時のカットイン
        /// </summary>
        protected void changeStepReNetCutin(int beforeStep)
        {
            // Both handles are cleared so updateStepReNetCutin sees only the dialog opened now.
            _ReNetList.Element.Interactive = false;

            _cutin1ButtonHandle = null;
            _cutinHandle = null;

            // Switching on sets IsEnableReNet and the value text at once, then shows a one-button
            // notice. Switching off also sets the flag and the text at once, then shows a yes/no
            // cut-in. updateStepReNetCutin returns to ReNet when that cut-in closes, whatever the
            // choice.
            if (_Step.getStep() == (int)Step.ReNetCutinOn) {
                SingletonBehavior<GameManager>.Instance.IsEnableReNet = true;
                _cutin1ButtonHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose( via.gui.MsgID.Menu_Renet_Pop_Yes,
                                                                                                        via.gui.MsgID.Com_Ok,
                                                                                                        true , true,
                                                                                                        CutinMenu.Category.Normal, getCutinVrTrackParamIndex(),
                                                                                                        true, cutin.CutinProc1Button.StateType.Normal );
                var textValue = _ReNetList.Element.getObject("/SelectItem_RE1/renet/m_value") as via.gui.Text;
                if (textValue != null) {
                    textValue.MessageId = via.gui.MsgID.Option_Com_On;
                }
            }
            else if (_Step.getStep() == (int)Step.ReNetCutinOff) {
                SingletonBehavior<GameManager>.Instance.IsEnableReNet = false;
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Renet_Change_Off, via.gui.MsgID.Com_Yes, via.gui.MsgID.Com_No, false, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
                var textValue = _ReNetList.Element.getObject("/SelectItem_RE1/renet/m_value") as via.gui.Text;
                if (textValue != null) {
                    textValue.MessageId = via.gui.MsgID.Option_Com_Off;
                }
            }
            else if (_Step.getStep() == (int)Step.ReNetCutinWeb) {
                _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Renet_Url_Pop, via.gui.MsgID.Com_Yes, via.gui.MsgID.Com_No, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            }
        }

        protected void updateStepReNetCutin()
        {
            if (_Step.getStep() == (int)Step.ReNetCutinOn) {
                // Each branch waits for whichever handle is set to close, then unlocks the ReNet
                // list, returns to ReNet and clears both handles.
                if ((_cutinHandle != null && _cutinHandle.MenuHandle.isClosed()) || (_cutin1ButtonHandle != null && _cutin1ButtonHandle.MenuHandle.isClosed())) {
                    _ReNetList.Element.Interactive = true;
                    _Step.changeStep((int)Step.ReNet);
                    _cutinHandle = null;
                    _cutin1ButtonHandle = null;
                }
            }
            else if (_Step.getStep() == (int)Step.ReNetCutinOff) {
                if ((_cutinHandle != null && _cutinHandle.MenuHandle.isClosed()) || (_cutin1ButtonHandle != null && _cutin1ButtonHandle.MenuHandle.isClosed())) {
                    _ReNetList.Element.Interactive = true;
                    _Step.changeStep((int)Step.ReNet);
                    _cutinHandle = null;
                    _cutin1ButtonHandle = null;
                }
            }
            else if (_Step.getStep() == (int)Step.ReNetCutinWeb) {
                if ((_cutinHandle != null && _cutinHandle.MenuHandle.isClosed()) || (_cutin1ButtonHandle != null && _cutin1ButtonHandle.MenuHandle.isClosed())) {
                    // Only the browser branch reads the result: Select1 opens the ReNet page in a
                    // browser.
                    if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
                        SingletonBehavior<GameManager>.Instance.requestBrowserOpenReNet();
                    }
                    _ReNetList.Element.Interactive = true;
                    _Step.changeStep((int)Step.ReNet);
                    _cutinHandle = null;
                    _cutin1ButtonHandle = null;
                }
            }
        }

        /// <summary>
        /// ブラウザで公式ページを開く
        /// </summary>
        protected void changeStepManual(int breforeStep)
        {
        }

        protected void updateStepManual()
        {
            // The change callback is empty, so this step returns to Main on its first update.
            _Step.changeStep((int)Step.Main);
        }

        /// <summary>
        /// CeroZ
        /// </summary>
        protected void changeStepCeroZ(int breforeStep)
        {
            // Same confirmation flow as the store, but Select1 requests the store with argument
            // true.
            System.Guid confirmMessage = via.gui.MsgID.Cutin_Ceroz_Xone;
            _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(confirmMessage, via.gui.MsgID.Com_Yes, via.gui.MsgID.Com_No, true, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
            _LeftScrollList.Element.Interactive = false;
        }

        protected void updateStepCeroZ()
        {
            if (_cutinHandle.MenuHandle.isClosed()) {
                if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
                    SingletonBehavior<GameManager>.Instance.requestStoreOpen(true);
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                } else {
                    _LeftScrollList.Element.Interactive = true;
                    _Step.changeStep((int)Step.Main);
                }
                _cutinHandle = null;
            }
        }

        public void onVrModeStartSuccess(){
            // Acts only after a VR switch was confirmed here. saveAndClose runs before
            // _changeVrMode is cleared, because it reads that flag to force the save; then all
            // three handlers are detached.
            if (_changeVrMode){
                saveAndClose();
                _changeVrMode = false;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartSuccess -= onVrModeStartSuccess;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartFailed -= onVrModeStartFailed;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStopSuccess -= onVrModeStopSuccess;
            }
        }

        /// <summary>
        /// Same as the success handler: the menu still saves and closes when the VR start fails.
        /// </summary>
        public void onVrModeStartFailed(){
            if (_changeVrMode){
                saveAndClose();
                _changeVrMode = false;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartSuccess -= onVrModeStartSuccess;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartFailed -= onVrModeStartFailed;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStopSuccess -= onVrModeStopSuccess;
            }
        }

        /// <summary>
        /// Same handling when the VR flow stops successfully.
        /// </summary>
        public void onVrModeStopSuccess(){
            if (_changeVrMode){
                saveAndClose();
                _changeVrMode = false;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartSuccess -= onVrModeStartSuccess;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStartFailed -= onVrModeStartFailed;
                vr.VrServiceBase<vr.VrSystemService>.Instance.onVrModeStopSuccess -= onVrModeStopSuccess;
            }
        }

        protected override void onOpenUpdate()
        {
            // Once waitClose sets IsMainMenuReturn on the main-menu path, steps stop updating;
            // otherwise one step update runs per frame.
            if (IsMainMenuReturn == false) {
                _Step.update();
            }
        }
        private void updateMainGuideIcon() {
            var setting = new GuideIcon.SettingData();
            setting.GuideID = "guide0";
            setting.VrShowGuideMessage = true;
            // Reads the row at SelectedIndex and uses its guide description.
            var param = _StepParam[_LeftScrollList.Element.SelectedIndex];
            if (param != null) {
                setting.Desc_MessageID = param.GuideDescriptMsgID;
            }
            startGuideIcon(setting);
        }

        private void searchSelectEvent() {
            if (!IsOpen) {
                return;
            }
            // Rows at or past the end of the list are marked unselectable. For example, with 3
            // language items in 10 padded rows, rows 3–9 cannot take the cursor.
            foreach (var item in _RList.Element.Items)
            {
                var textM = item.getObject("/list_text/m_title");
                item.CanSelect = item.ListIndex < _OptionList.Items.Count;
            }
        }

        private void rightMenuScrollEvent(via.gui.ListScrollDirection dir) {
            // Stores the list's scroll duration as the delay before a latched Cancel may leave the
            // list.
            RightMenuScrollTimer = _RList.Element.ScrollTime;
            RightMenuScrollEventFlag = true;
        }

        private void createRightPanel() {
            // Swaps the right list for the side panel and chooses its animation from the selected
            // row: Birthday plays EXTRAGAME, ReNet plays RENET, anything else plays DEFAULT.
            // PlayFrame 0 restarts it.
            _RList.Element.Visible = false;
            _RightPanelControl.Element.Visible = true;
            switch (_StepParam[_LeftScrollList.Element.SelectedIndex].Step) {
                case Step.Birthday: _RightPanelControl.Element.PlayState = RightPanelState.EXTRAGAME.ToString(); _RightPanelControl.Element.PlayFrame = 0; break; // バースデー
                case Step.ReNet:    _RightPanelControl.Element.PlayState = RightPanelState.RENET.ToString()    ; _RightPanelControl.Element.PlayFrame = 0; break; // Renetを開く
                default           : _RightPanelControl.Element.PlayState = RightPanelState.DEFAULT.ToString()  ; _RightPanelControl.Element.PlayFrame = 0; break; // デフォルト
            }
        }

        private void selectionChangedMain() {
            // The cursor sound plays before the IsOpen check, so it sounds even while closed.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);

            if (!IsOpen)
            {
                return;
            }
            // On the settings screen, the selected row picks the right list. Any Step not listed
            // falls to the empty default list, so the Default row shows no items.
            if (OptionType == OptionScreenType.Option) {
                switch (_StepParam[_LeftScrollList.Element.SelectedIndex].Step) {
                    case Step.Controls: _OptionList = _OptionListControl; break;
                    case Step.Display : _OptionList = _OptionListDisplay; break;
                    case Step.Audio   : _OptionList = _OptionListAudio; break;
                    case Step.Language: _OptionList = _OptionListLanguage; break;
                    case Step.Graphics: _OptionList = _OptionListGraphics; break;
                    case Step.Record  : _OptionList = _OptionListRecord; break;
                    default           : _OptionList = _OptionListDefault; break;
                }
                // Each switch resets the new list to row 0, refreshes its values, then rebuilds
                // labels and value texts.
                if( _OptionList != null ) {
                    _OptionList.SelectIndex = 0;
                    _OptionList.valueRefresh();
                    _OptionList.setActive(0);
                    createSubMenu();
                    updateSubMenu();
                }
            }
            else {
                // Other screen kinds have no settings list; the side panel follows the selected
                // row.
                createRightPanel();
            }
            updateMainGuideIcon();
        }

        private void selectionChangedSub()
        {
            // No sound in Main. createSubMenu moves the right selection while the left list has
            // focus, and this keeps that move silent.
            if (_Step.getStep() != (int)Step.Main) {
                MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
            }

            if (!IsOpen || _RList == null || _OptionList == null)
            {
                return;
            }

            // Labels and enabled states are refreshed before setActive, so the newly selected item
            // reflects the current IsDisable.
            updateSubmenuItems();

            _OptionList.setActive(_RList.Element.SelectedIndex);
            updateSubGuideIcon();
        }

        private void selectionChangedReNet()
        {
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
            updateReNetGuideIcon();
        }

        private void createSubMenu()
        {
            // Selection and cursor return to row 0. ItemMax is the item count but at least
            // RightMenuMaxRows, and the scroll bar appears only when the count is larger.
            var itemCount = _OptionList.Items.Count;
            _RList.Element.SelectedIndex = 0;
            _RList.Element.CursorIndex = 0;
            _RList.Element.ItemMax = (uint)(itemCount > RightMenuMaxRows ? itemCount : RightMenuMaxRows);
            _RScrollBar.Element.Visible = itemCount > RightMenuMaxRows;
            updateSubmenuItems();
        }

        private void updateSubmenuItems()
        {
            const string textTitleElementName = "/list_text/m_title";
            var items = _RList.Element.Items;
            foreach( var item in items ) {
                var textT = item.getObject(textTitleElementName) as via.gui.Text;
                // Rows within the list get their item name and are disabled when the item is. Rows
                // past the end get an empty message ID and text.
                if (item.ListIndex < _OptionList.Items.Count)
                {
                    var menuItem = _OptionList.Items[item.ListIndex];
                    textT.MessageId = menuItem._ItemNameMessageID;
                    item.Enabled = !menuItem.IsDisable;
                }
                else
                {
                    textT.MessageId = Guid.Empty;
                    textT.Message = "";
                }
            }
        }

        private void updateSubGuideIcon() {
            // Nothing changes when the selection is on a padded row past the end of the list.
            if (_RList.Element.SelectedIndex >= _OptionList.Items.Count) {
                return;
            }
            var setting = new GuideIcon.SettingData();
            setting.GuideID = "guide0";
            setting.VrShowGuideMessage = true;
            // A disabled item shows a shared "cannot choose" text instead of its own description.
            if (_OptionList.Items[_RList.Element.SelectedIndex].IsDisable){
                setting.Desc_MessageID = via.gui.MsgID.Cannot_Choice_Desc_01;
            } else {
                setting.Desc_MessageID = _OptionList.Items[_RList.Element.SelectedIndex]._DescMessageID;
            }
            startGuideIcon(setting);
        }

        private void updateReNetGuideIcon()
        {
            var setting = new GuideIcon.SettingData();
            setting.GuideID = "guide0";
            setting.VrShowGuideMessage = true;
            // Row 0 explains the URL entry; any other row explains the On/Off switch.
            setting.Desc_MessageID = _ReNetList.Element.SelectedIndex == 0 ? via.gui.MsgID.Menu_Renet_Url_Desc : via.gui.MsgID.Menu_Renet_Change_Desc;
            startGuideIcon(setting);
        }

        public void updateRefreshrate(int value = 0) {
            // Rebuilds the refresh-rate item for the DisplayMode index value (default 0) and swaps
            // it into the graphics list. Each rate's option value is its position in
            // RefreshRateList.
            var optionItem = new OptionListItem(via.gui.MsgID.Graphic_Refreshrate, (int)GraphicItem.Refreshrate, via.gui.MsgID.Graphic_Refreshrate_Desc, OptionListItem.Mode.Normal);
            RefreshRateList = getRefreshRate(value);
            foreach (var item in RefreshRateList) {
                optionItem.addItem(new OptionListItem.SelectItem(item, RefreshRateList.IndexOf(item)));
            }
            optionItem.assignSaveDataItem(_saveData.Graphic_Refreshrate);
            _OptionListGraphics.replaceItem(optionItem);
        }

        /// <summary>
        /// Child element paths inside each right-list row: the value text and the left and right
        /// arrows.
        /// </summary>
        private const string getTextElementNameElementName = "/list_text/m_value";
        private const string getLeftArrowElementName      = "/list_text/c_arw_L";
        private const string getRightArrowElementName     = "/list_text/c_arw_R";

        private void updateSubMenu()
        {
            // Fills each right row's value area. Button items show neither value nor arrows;
            // Record items show a value without arrows; Normal items show value and arrows. Rows
            // past the end of the list hide all three.
            var items = _RList.Element.Items;
            foreach( var item in items ) {
                item.Visible = true;
                var textT = item.getObject(getTextElementNameElementName) as via.gui.Text;
                var leftT = item.getObject(getLeftArrowElementName) as via.gui.Panel;
                var rightT = item.getObject(getRightArrowElementName) as via.gui.Panel;
                if (item.ListIndex < _OptionList.Items.Count) {
                    var menuItem = _OptionList.Items[item.ListIndex];
                    if (menuItem._ItemMode == OptionListItem.Mode.Button) { // ボタンなら表示しない
                        textT.Visible = false;
                        leftT.Visible = false;
                        rightT.Visible = false;
                    }
                    else {
                        // Text source priority for the selected choice: a format function applied
                        // to the message text (or to the raw text when there is no message ID),
                        // then the message ID, then the raw text.
                        var messageId = menuItem._Items[menuItem.SelectIndex].DispMessageID;
                        if (menuItem._Items[menuItem.SelectIndex].DispMessageFormat != null) {
                            string messageTemplate = messageId != System.Guid.Empty ? via.gui.message.get(messageId) : menuItem._Items[menuItem.SelectIndex].DispMessageText;
                            var formattedText = menuItem._Items[menuItem.SelectIndex].DispMessageFormat(messageTemplate);
                            textT.Message = formattedText;
                        }
                        else if (messageId != System.Guid.Empty) {
                            textT.MessageId = messageId;
                        }
                        else {
                            textT.Message = menuItem._Items[menuItem.SelectIndex].DispMessageText;
                        }
                        textT.Visible = true;
                        if (menuItem._ItemMode == OptionListItem.Mode.Normal) {
                            leftT.Visible = true;
                            rightT.Visible = true;
                            // An arrow flag set by a value change plays the DECIDE animation once
                            // on that arrow, then is reset to None so it does not replay the next
                            // frame.
                            switch (menuItem.ArrowAnimFlag) {
                                case ArrowDirc.Left :
                                    leftT.PlayState = "DECIDE";
                                    leftT.PlayFrame = 0;
                                    menuItem.ArrowAnimFlag = ArrowDirc.None;
                                    break;
                                case ArrowDirc.Right:
                                    rightT.PlayState = "DECIDE";
                                    rightT.PlayFrame = 0;
                                    menuItem.ArrowAnimFlag = ArrowDirc.None;
                                    break;
                            }
                        }
                        else {
                            leftT.Visible = false;
                            rightT.Visible = false;
                        }
                    }
                }
                else {
                    textT.Visible = false;
                    leftT.Visible = false;
                    rightT.Visible = false;
                }
            }

            // The list's own input handling runs only while the right list is interactive. This
            // function is also called from Main, where that is false.
            if( _RList.Element.Interactive ) {
                _OptionList.update();
            }
        }

        /// <summary>
        /// Which arrow should play its press animation on the next updateSubMenu; None means
        /// neither.
        /// </summary>
        public enum ArrowDirc
        {
            None,
            Left,
            Right,
        }

        enum ListElemID
        {
            Controls,       // コントロール
            Display,        // 表示
            Audio,          // サウンド
            Language,       // 言語
            Graphics,       // グラフィック
            Record,         // レコード
            Default,        // デフォルト
        }

        /// <summary>
        /// Public entry for moving the state machine, used for steps with no left row.
        /// </summary>
        public void changeStep(Step StepTo)
        {
            _Step.changeStep((int)StepTo);
        }

        protected void setRightMenuList()
        {
            // The save data must be fetched first, because every set*List below binds items to it.
            _saveData = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData;
            setControlList();
            setDisplayList();
            setAudioList();
            setLanguageList(ref _OptionListLanguage, _saveData, Mode, isFirstSettingMenu);
            setGraphicsList();
            setRecordList();
            setDefaultList();

            // Only five lists are handed to OptionManager. The record and default lists are not.
            if (SingletonBehavior<OptionManager>.Instance != null) {
                SingletonBehavior<OptionManager>.Instance.clearOptionSettingList();
                SingletonBehavior<OptionManager>.Instance.addOptionSettingList(_OptionListControl);
                SingletonBehavior<OptionManager>.Instance.addOptionSettingList(_OptionListDisplay);
                SingletonBehavior<OptionManager>.Instance.addOptionSettingList(_OptionListAudio);
                SingletonBehavior<OptionManager>.Instance.addOptionSettingList(_OptionListLanguage);
                SingletonBehavior<OptionManager>.Instance.addOptionSettingList(_OptionListGraphics);
            }
        }

        // メインメニュー：デフォルトに戻す
        protected void setDefaultList()
        {
            // Has no items, so the Default row shows an empty right side; its action is the reset
            // confirmation in changeStepDefault.
            _OptionListDefault = new OptionList();
        }

        // 数値(0～10)の選択肢を追加
        private static void addNumItems(OptionListItem optionItem, int minValue)
        {
            // Adds one choice per value from minValue to 10, each labelled by the matching entry
            // of this array, so value and index coincide. minValue 0 gives 11 choices and minValue
            // 1 gives 10. minValue must lie within 0–10 for the array index to be valid.
            System.Guid[] numMessages = {
                via.gui.MsgID.Option_Com_Num_00,
                via.gui.MsgID.Option_Com_Num_01,
                via.gui.MsgID.Option_Com_Num_02,
                via.gui.MsgID.Option_Com_Num_03,
                via.gui.MsgID.Option_Com_Num_04,
                via.gui.MsgID.Option_Com_Num_05,
                via.gui.MsgID.Option_Com_Num_06,
                via.gui.MsgID.Option_Com_Num_07,
                via.gui.MsgID.Option_Com_Num_08,
                via.gui.MsgID.Option_Com_Num_09,
                via.gui.MsgID.Option_Com_Num_10,
            };
            // The upper bound is Num10.Value10, which is 10.
            for (int value = minValue; value <= (int)Num10.Value10; ++value) {
                optionItem.addItem(new OptionListItem.SelectItem(numMessages[value], value));
            }
        }

        // ON/OFFの選択肢を追加
        private static void addOnOffItems(OptionListItem optionItem)
        {
            // On is added first with value 0 and Off second with value 1, so for these items row
            // index and value coincide.
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, (int)OnOff.On));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, (int)OnOff.Off));
        }

        // サウンド
        protected void setAudioList()
        {
            // Rebuilt on every open. The four volumes come first, then three headphone-dependent
            // items whose references are kept for headphoneEvent.
            _OptionListAudio = new OptionList();

            // すべての音
            var optionItem = new OptionListItem(via.gui.MsgID.Audio_Volume, (int)AudioItem.Volume, via.gui.MsgID.Audio_Volume_Desc, OptionListItem.Mode.Normal);
            // Volumes run from 0 to 10.
            addNumItems(optionItem, (int)Num10.Value0);
            optionItem.assignSaveDataItem(_saveData.Audio_Volume);
            _OptionListAudio.addItem(optionItem);

            // BGM
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Volume_BGM, (int)AudioItem.Volume_BGM, via.gui.MsgID.Audio_Volume_BGM_Desc, OptionListItem.Mode.Normal);
            addNumItems(optionItem, (int)Num10.Value0);
            optionItem.assignSaveDataItem(_saveData.Audio_Volume_BGM);
            _OptionListAudio.addItem(optionItem);

            // SE
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Volume_SE, (int)AudioItem.Volume_SE, via.gui.MsgID.Audio_Volume_SE_Desc, OptionListItem.Mode.Normal);
            addNumItems(optionItem, (int)Num10.Value0);
            optionItem.assignSaveDataItem(_saveData.Audio_Volume_SE);
            _OptionListAudio.addItem(optionItem);

            // システム音
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Volume_system, (int)AudioItem.Volume_System, via.gui.MsgID.Audio_Volume_system_Desc, OptionListItem.Mode.Normal);
            addNumItems(optionItem, (int)Num10.Value0);
            optionItem.assignSaveDataItem(_saveData.Audio_Volume_System);
            _OptionListAudio.addItem(optionItem);

            // ダイナミックレンジ圧縮モード
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Dynamic_Range_Control, (int)AudioItem.Dynamic_Range_Control, via.gui.MsgID.Audio_Dynamic_Range_Control_Desc, OptionListItem.Mode.Normal,
                via.wwise.WwiseDriver.ConnectedHeadphone,
                index => {
                    // The item starts disabled while headphones are connected. This callback
                    // pushes the selection back to Large whenever it differs and headphones are
                    // connected.
                    if (via.wwise.WwiseDriver.ConnectedHeadphone && _OptionListItemSpeakerType != null && _OptionListItemDynamicRangeControl.SelectIndex != (int)Dynamicrange.Large) {
                        _OptionListItemDynamicRangeControl.SelectIndex = (int)Dynamicrange.Large;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Audio_Dynamic_Range_Control_0, (int)Dynamicrange.Large));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Audio_Dynamic_Range_Control_1, (int)Dynamicrange.Small));
            optionItem.assignSaveDataItem(_saveData.Audio_Dynamic_Range_Control);
            _OptionListAudio.addItem(optionItem);
            // Reference kept so headphoneEvent can force or restore this item.
            _OptionListItemDynamicRangeControl = _OptionListAudio.Items[_OptionListAudio.Items.Count - 1];

            // スピーカーの種類
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Speaker_Type, (int)AudioItem.Audio_Speaker_Type, via.gui.MsgID.Audio_Speaker_Type_Desc, OptionListItem.Mode.Normal,
                via.wwise.WwiseDriver.ConnectedHeadphone,
                index => {
                    // While headphones are connected, the speaker type is held at Surround.
                    if (via.wwise.WwiseDriver.ConnectedHeadphone && _OptionListItemSpeakerType != null && _OptionListItemSpeakerType.SelectIndex != (int)SpeakerType.Surround) {
                        _OptionListItemSpeakerType.SelectIndex = (int)SpeakerType.Surround;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Audio_Speaker_Type_0, (int)SpeakerType.Surround));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Audio_Speaker_Type_1, (int)SpeakerType.TV));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Audio_Speaker_Type_2, (int)SpeakerType.Headphone));
            optionItem.assignSaveDataItem(_saveData.Audio_Speaker_Type);
            _OptionListAudio.addItem(optionItem);
            // Speaker type values 0–2 equal their row indexes, which headphoneEvent relies on when
            // it restores SelectIndex from the saved value.
            _OptionListItemSpeakerType = _OptionListAudio.Items[_OptionListAudio.Items.Count - 1];

            // バーチャルサラウンド
            optionItem = new OptionListItem(via.gui.MsgID.Audio_Virtual_Surround, (int)AudioItem.Virtual_Surround, via.gui.MsgID.Audio_Virtual_Surround_Desc, OptionListItem.Mode.Normal,
                via.wwise.WwiseDriver.ConnectedHeadphone,
                index => {
                    // While headphones are connected, virtual surround is held at On.
                    if (via.wwise.WwiseDriver.ConnectedHeadphone && _OptionListItemVirtualSurround != null && _OptionListItemVirtualSurround.SelectIndex != (int)VirtualSurroundOnOffIndex.On) {
                        _OptionListItemVirtualSurround.SelectIndex = (int)VirtualSurroundOnOffIndex.On;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, (int)VirtualSurroundOnOffIndex.On));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, (int)VirtualSurroundOnOffIndex.Off));
            optionItem.assignSaveDataItem(_saveData.Audio_Virtual_Surround);
            _OptionListAudio.addItem(optionItem);
            _OptionListItemVirtualSurround = _OptionListAudio.Items[_OptionListAudio.Items.Count - 1];

            // Subscribes only once across repeated opens; releaseAudioList undoes it.
            if (!_HeadphoneEventAdded) {
                via.wwise.WwiseDriver.HeadphoneEvent += headphoneEvent;
                _HeadphoneEventAdded = true;
            }
        }

        protected void releaseAudioList()
        {
            // Detaches the headphone handler only if it was attached, then clears the guard.
            if (_HeadphoneEventAdded) {
                via.wwise.WwiseDriver.HeadphoneEvent -= headphoneEvent;
                _HeadphoneEventAdded = false;
            }
        }

        // ヘッドホンの接続状態変更
        internal void headphoneEvent(bool connected)
        {
            // Connecting headphones disables the three audio items and forces Large, Surround and
            // On. Disconnecting re-enables them and restores the saved choices. That restore
            // assigns saved values to SelectIndex, which works because these items' values equal
            // their row indexes.
            if (connected) {
                _OptionListItemDynamicRangeControl.IsDisable = true;
                _OptionListItemDynamicRangeControl.SelectIndex = (int)Dynamicrange.Large;
                _OptionListItemSpeakerType.IsDisable = true;
                _OptionListItemSpeakerType.SelectIndex = (int)SpeakerType.Surround;
                _OptionListItemVirtualSurround.IsDisable = true;
                _OptionListItemVirtualSurround.SelectIndex = (int)VirtualSurroundOnOffIndex.On;
            } else {
                _OptionListItemDynamicRangeControl.IsDisable = false;
                _OptionListItemDynamicRangeControl.SelectIndex = _saveData.Audio_Dynamic_Range_Control.getValue();
                _OptionListItemSpeakerType.IsDisable = false;
                _OptionListItemSpeakerType.SelectIndex = _saveData.Audio_Speaker_Type.getValue();
                _OptionListItemVirtualSurround.IsDisable = false;
                // Any saved value other than On is shown as Off.
                if (_saveData.Audio_Virtual_Surround.getValue() == (int)VirtualSurroundOnOffIndex.On) {
                    _OptionListItemVirtualSurround.SelectIndex = (int)VirtualSurroundOnOffIndex.On;
                } else {
                    _OptionListItemVirtualSurround.SelectIndex = (int)VirtualSurroundOnOffIndex.Off;
                }
            }
            // Refreshes labels, enabled states and guide text, so a headphone change shows even
            // while its list is open.
            updateSubmenuItems();
            updateGuideIconExternal();
        }

        // カメラ回転方式に合わせて回転速度の項目を差し替える
        public void updateRotationSpeedItem(PlayerCamera.RotationType type)
        {
            // Swaps which rotation-speed item the control list shows. Angular uses the angle item;
            // any other type uses the step item. Both items exist only when setupRotSpeed ran in
            // VR, so outside VR both fields are null and nothing happens.
            if (type == PlayerCamera.RotationType.Angular) {
                if (_OptionListItemRotSpeed_VR_Ang != null) {
                    _OptionListItemRotSpeed_VR_Ang.assignSaveDataItem(_saveData.Ctrl_Camera_RotSpd_VR_Ang);
                    _OptionListControl.replaceItem(_OptionListItemRotSpeed_VR_Ang);
                    _OptionListItemRotSpeed_VR_Ang.valueRefresh();
                }
            } else if (_OptionListItemRotSpeed_VR != null) {
                _OptionListItemRotSpeed_VR.assignSaveDataItem(_saveData.Ctrl_Camera_RotSpd_VR);
                _OptionListControl.replaceItem(_OptionListItemRotSpeed_VR);
                _OptionListItemRotSpeed_VR.valueRefresh();
            }
        }

        // 操作
        protected void setControlList()
        {
            // The call order is the row order. PC-only setups return early on other platforms, so
            // the list's length depends on platform and VR state.
            _OptionListControl = new OptionList();
            setupVibration();
            setupAimAssist();
            setupHeadRot();
            setupMouseBtnReverse();
            setupMouseInertia();
            setupMouseFixing();
            setupKeybind();
            setupRotDirection();
            setupRotType();
            setupRotSpeed();
            setupRotInertia();
            setupSmoothCrouching();
            setupSwapLR12();
            setupSwapLR();
            setupSwapLRStick();
            setupSwapL3R3();
        }

        internal void setupVibration()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Gamepad_Vibration, (int)ControlItem.Vibration, via.gui.MsgID.Ctrl_Gamepad_Vibration_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Gamepad_Vibration);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupAimAssist()
        {
            // Disabled in VR or when aim options are turned off. In VR the callback holds the
            // choice at Off.
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Others_Aimingassist, (int)ControlItem.AimAssist, via.gui.MsgID.Ctrl_Others_Aimingassist_Desc, OptionListItem.Mode.Normal,
                vr.VrManager.IsEnableVRWithInstanceCheck || AAAOptionSettings.isDisableAimOptions,
                index => {
                    // VR中はOFF固定
                    if (vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemAimAssist != null && _OptionListItemAimAssist.SelectIndex != (int)AimAssistIndex.Off) {
                        _OptionListItemAimAssist.SelectIndex = (int)AimAssistIndex.Off;
                    }
                });
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Others_Aimingassist);
            _OptionListControl.addItem(optionItem);
            _OptionListItemAimAssist = _OptionListControl.Items[_OptionListControl.Items.Count - 1];
        }

        internal void setupHeadRot()
        {
            // Disabled outside VR. The stored values are 0 for Off and 2 for On; outside VR the
            // callback forces row 0, which is the Off row.
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Camera_head, (int)ControlItem.HeadRot, via.gui.MsgID.Ctrl_Camera_head_Desc, OptionListItem.Mode.Normal,
                !vr.VrManager.IsEnableVRWithInstanceCheck,
                index => {
                    // VR以外はOFF固定
                    if (!vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemHeadRot != null && _OptionListItemHeadRot.SelectIndex != 0) {
                        _OptionListItemHeadRot.SelectIndex = 0;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, 2));
            optionItem.assignSaveDataItem(_saveData.Ctrl_HeadRot);
            _OptionListControl.addItem(optionItem);
            _OptionListItemHeadRot = _OptionListControl.Items[_OptionListControl.Items.Count - 1];
        }

        internal void setupMouseBtnReverse()
        {
            // Mouse options are built only on PC.
            if (!OptionManager.isPlatformPC()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Key_Inverted, (int)ControlItem.MouseBtnReverse, via.gui.MsgID.Ctrl_Key_Inverted_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_03, (int)MouseBtnRev.Normal));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_04, (int)MouseBtnRev.Reverse));
            optionItem.assignSaveDataItem(_saveData.Ctrl_Key_Inverted);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupMouseFixing()
        {
            if (!OptionManager.isPlatformPC()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Key_fixmouse, (int)ControlItem.MouseFixing, via.gui.MsgID.Ctrl_Key_fixmouse_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Key_fixmouse);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupMouseInertia()
        {
            if (!OptionManager.isPlatformPC()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Key_Accele, (int)ControlItem.MouseInertia, via.gui.MsgID.Ctrl_Key_Accele_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Key_Accele);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupKeybind()
        {
            if (!OptionManager.isPlatformPC()) {
                return;
            }
            // A Button item with no choices. updateSubMenu shows it without value or arrows.
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Key_Keybind, (int)ControlItem.Keybind, via.gui.MsgID.Ctrl_Key_Keybind_Desc, OptionListItem.Mode.Button);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Key_Keybind);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupRotDirection()
        {
            // VR offers two directions bound to a separate save entry. Non-VR offers four choices
            // with values 0–3.
            if (vr.VrManager.IsEnableVRWithInstanceCheck) {
                var optionItemVr = new OptionListItem(via.gui.MsgID.Ctrl_Camera_Direction_VR, (int)ControlItem.RotDirection, via.gui.MsgID.Ctrl_Camera_Direction_Desc, OptionListItem.Mode.Normal);
                optionItemVr.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_03, 0));
                optionItemVr.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_06, 1));
                optionItemVr.assignSaveDataItem(_saveData.Ctrl_Camera_Direction_VR);
                _OptionListControl.addItem(optionItemVr);
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Camera_Direction, (int)ControlItem.RotDirection, via.gui.MsgID.Ctrl_Camera_Direction_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_03, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_06, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_05, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_07, 3));
            optionItem.assignSaveDataItem(_saveData.Ctrl_Camera_Direction);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupRotType()
        {
            // Disabled outside VR, where the callback holds it at Incremental.
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Camera_Rottype, (int)ControlItem.RotType, via.gui.MsgID.Ctrl_Camera_Rottype_Desc, OptionListItem.Mode.Normal,
                !vr.VrManager.IsEnableVRWithInstanceCheck,
                index => {
                    // VR以外は差分値固定
                    if (!vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemRotType != null && _OptionListItemRotType.SelectIndex != (int)RotTypeIndex.Incremental) {
                        _OptionListItemRotType.SelectIndex = (int)RotTypeIndex.Incremental;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Ctrl_Camera_Rottype_Type0, (int)RotTypeIndex.Incremental));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Ctrl_Camera_Rottype_Type1, (int)RotTypeIndex.Angular));
            optionItem.assignSaveDataItem(_saveData.Ctrl_Camera_RotType);
            _OptionListControl.addItem(optionItem);
            _OptionListItemRotType = _OptionListControl.Items[_OptionListControl.Items.Count - 1];
        }

        internal void setupRotSpeed()
        {
            // In VR both speed items are created, but only the one matching the saved rotation
            // type is added. The other is kept for updateRotationSpeedItem to swap in when the
            // type changes.
            if (vr.VrManager.IsEnableVRWithInstanceCheck) {
                // 差分値用
                _OptionListItemRotSpeed_VR = new OptionListItem(via.gui.MsgID.Ctrl_Camera_RotSpd_VR, (int)ControlItem.RotSpeed, via.gui.MsgID.Ctrl_Camera_RotSpd_Desc, OptionListItem.Mode.Normal);
                addNumItems(_OptionListItemRotSpeed_VR, (int)Num10.Value1);
                _OptionListItemRotSpeed_VR.assignSaveDataItem(_saveData.Ctrl_Camera_RotSpd_VR);

                // 角度用
                _OptionListItemRotSpeed_VR_Ang = new OptionListItem(via.gui.MsgID.Ctrl_Camera_RotSpd_VR, (int)ControlItem.RotSpeed, via.gui.MsgID.Ctrl_Camera_RotSpd_Desc, OptionListItem.Mode.Normal);
                _OptionListItemRotSpeed_VR_Ang.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_angle_00, 0));
                _OptionListItemRotSpeed_VR_Ang.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_angle_01, 1));
                _OptionListItemRotSpeed_VR_Ang.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_angle_02, 2));
                _OptionListItemRotSpeed_VR_Ang.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_angle_03, 3));
                _OptionListItemRotSpeed_VR_Ang.assignSaveDataItem(_saveData.Ctrl_Camera_RotSpd_VR_Ang);

                // A saved Incremental type shows the 1–10 step list; any other value shows the
                // four-angle list.
                if (_saveData.Ctrl_Camera_RotType.getValue() == (int)RotTypeIndex.Incremental) {
                    _OptionListControl.addItem(_OptionListItemRotSpeed_VR);
                } else {
                    _OptionListControl.addItem(_OptionListItemRotSpeed_VR_Ang);
                }
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Camera_RotSpd, (int)ControlItem.RotSpeed, via.gui.MsgID.Ctrl_Camera_RotSpd_Desc, OptionListItem.Mode.Normal);
            addNumItems(optionItem, (int)Num10.Value1);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Camera_RotSpd);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupRotInertia()
        {
            // Four inertia choices with values 0–3 in display order. VR uses its own label and
            // save entry.
            bool isVr = vr.VrManager.IsEnableVRWithInstanceCheck;
            var optionItem = new OptionListItem(isVr ? via.gui.MsgID.Ctrl_Camera_Sensitive_VR : via.gui.MsgID.Ctrl_Camera_Sensitive, (int)ControlItem.RotInertia, via.gui.MsgID.Ctrl_Camera_Sensitive_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_01, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_08, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_09, 3));
            if (isVr) {
                optionItem.assignSaveDataItem(_saveData.Ctrl_Camera_Sensitive_VR);
            } else {
                optionItem.assignSaveDataItem(_saveData.Ctrl_Camera_Sensitive);
            }
            _OptionListControl.addItem(optionItem);
        }

        internal void setupSmoothCrouching()
        {
            // Selectable only in VR. Outside VR the item is built disabled (the trailing true) and
            // bound to a different save entry.
            if (vr.VrManager.IsEnableVRWithInstanceCheck) {
                var optionItemVr = new OptionListItem(via.gui.MsgID.Ctrl_Camera_interpolation_VR, (int)ControlItem.SmoothCrouching, via.gui.MsgID.Ctrl_Camera_interpolation_Desc, OptionListItem.Mode.Normal);
                addOnOffItems(optionItemVr);
                optionItemVr.assignSaveDataItem(_saveData.Ctrl_Smooth_Crouching_VR);
                _OptionListControl.addItem(optionItemVr);
                return;
            }
            // VR以外は選択不可
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Camera_interpolation, (int)ControlItem.SmoothCrouching, via.gui.MsgID.Ctrl_Camera_interpolation_Desc, OptionListItem.Mode.Normal, true);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Smooth_Crouching);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupSwapLR12()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Swap_LR12, (int)ControlItem.SwapLR12, via.gui.MsgID.Ctrl_Swap_LR12_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Swap_LR12);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupSwapLR()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Swap_LR, (int)ControlItem.SwapLR, via.gui.MsgID.Ctrl_Swap_LR_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Swap_LR);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupSwapLRStick()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Swap_LRstick, (int)ControlItem.SwapLRStick, via.gui.MsgID.Ctrl_Swap_LRstick_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Swap_LRStick);
            _OptionListControl.addItem(optionItem);
        }

        internal void setupSwapL3R3()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Ctrl_Swap_L3R3, (int)ControlItem.SwapL3R3, via.gui.MsgID.Ctrl_Swap_L3R3_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Ctrl_Swap_L3R3);
            _OptionListControl.addItem(optionItem);
        }

        /// <summary>
        /// Enables or disables the VR filter-type item and refreshes its value and the row labels;
        /// it does nothing when that item was not built, which is every platform other than PS4.
        /// </summary>
        public void updateVrFilterTypeEnable(bool Enable)
        {
            if (_OptionListItemVrFilterType != null) {
                _OptionListItemVrFilterType.IsDisable = !Enable;
                _OptionListItemVrFilterType.valueRefresh();
                updateSubmenuItems();
            }
        }

        // 表示
        protected void setDisplayList()
        {
            // The call order is the row order. setupAim runs before setupAimColor, so the aim row
            // comes first even though DisplayItem numbers them the other way round.
            _OptionListDisplay = new OptionList();
            setupShake();
            setupTutorial();
            setupHud();
            setupAim();
            setupAimColor();
            setupBrightbess();
            setupScreen();
            setupVrMode();
            setupVrFilterMode();
            setupVrFilterType();
            setupVrFrontGuide();
        }

        internal void setupShake()
        {
            // Disabled in VR, where the callback holds camera shake at Off.
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Camera_Vibration, (int)DisplayItem.Shake, via.gui.MsgID.Display_Camera_Vibration_Desc, OptionListItem.Mode.Normal,
                vr.VrManager.IsEnableVRWithInstanceCheck,
                index => {
                    // VR中はOFF固定
                    if (vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemShake != null && _OptionListItemShake.SelectIndex != (int)ShakeIndex.Off) {
                        _OptionListItemShake.SelectIndex = (int)ShakeIndex.Off;
                    }
                });
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Display_Camera_Vibration);
            _OptionListDisplay.addItem(optionItem);
            _OptionListItemShake = _OptionListDisplay.Items[_OptionListDisplay.Items.Count - 1];
        }

        internal void setupTutorial()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Tutorial, (int)DisplayItem.Tutorial, via.gui.MsgID.Display_Tutorial_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Display_Tutorial);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupHud()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Hud, (int)DisplayItem.Hud, via.gui.MsgID.Display_Hud_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Display_Hud);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupAimColor()
        {
            // Four colour choices with values 0–3, disabled when aim options are turned off.
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Aimcolor, (int)DisplayItem.AimColor, via.gui.MsgID.Display_Aimcolor_Desc, OptionListItem.Mode.Normal, AAAOptionSettings.isDisableAimOptions);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aimcolor_Type_00, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aimcolor_Type_01, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aimcolor_Type_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aimcolor_Type_03, 3));
            optionItem.assignSaveDataItem(_saveData.Display_Aimcolor);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupAim()
        {
            bool isVr = vr.VrManager.IsEnableVRWithInstanceCheck;
            var optionItem = new OptionListItem(isVr ? via.gui.MsgID.Display_Aim_VR : via.gui.MsgID.Display_Aim, (int)DisplayItem.Aim, via.gui.MsgID.Display_Aim_Desc, OptionListItem.Mode.Normal, AAAOptionSettings.isDisableAimOptions);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aim_Type_00, (int)ReticleDisplay.AlwaysDisplay));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aim_Type_01, (int)ReticleDisplay.AimDisplay));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Display_Aim_Type_02, (int)ReticleDisplay.Hide));
            if (isVr) {
                optionItem.assignSaveDataItem(_saveData.Display_Aim_VR);
            } else {
                optionItem.assignSaveDataItem(_saveData.Display_Aim);
            }
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupBrightbess()
        {
            // A Button item with no choices; it stands for the brightness screen.
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Brightness, (int)DisplayItem.Brightness, via.gui.MsgID.Display_Brightness_Desc, OptionListItem.Mode.Button);
            optionItem.assignSaveDataItem(_saveData.Display_Brightness);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupScreen()
        {
            // The screen-area button is left out on PS4, while the VR items below are built only
            // on PS4.
            if (OptionManager.isPlatformPS4()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Display_Adjustment_Setting, (int)DisplayItem.Screen, via.gui.MsgID.Display_Adjustment_Setting_Desc, OptionListItem.Mode.Button);
            optionItem.assignSaveDataItem(_saveData.Display_Adjustment_Setting);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupVrMode()
        {
            if (!OptionManager.isPlatformPS4()) {
                return;
            }
            // The VR on/off button is disabled on the first-setting menu and under
            // AAASceneTransitionController.
            var optionItem = new OptionListItem(via.gui.MsgID.VR_Mode, (int)DisplayItem.VR_Mode, via.gui.MsgID.VR_Mode_Desc, OptionListItem.Mode.Button, isFirstSettingMenu || AAASceneTransitionController.EnableBehavior);
            optionItem.assignSaveDataItem(_saveData.Display_VRMode);
            _OptionListDisplay.addItem(optionItem);
        }

        internal void setupVrFilterMode()
        {
            if (!OptionManager.isPlatformPS4()) {
                return;
            }
            // PS4 only, and disabled outside VR, where the callback holds it at Off.
            var optionItem = new OptionListItem(via.gui.MsgID.VR_Filter, (int)DisplayItem.VR_FilterMode, via.gui.MsgID.VR_Filter_Desc, OptionListItem.Mode.Normal,
                !vr.VrManager.IsEnableVRWithInstanceCheck,
                value => {
                    if (!vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemVrFilterMode != null && _OptionListItemVrFilterMode.SelectIndex != (int)VrFilterModeIndex.Off) {
                        _OptionListItemVrFilterMode.SelectIndex = (int)VrFilterModeIndex.Off;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_FilterSubtitle2, (int)VrFilterModeIndex.Off));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_FilterSubtitle1, (int)VrFilterModeIndex.Small));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_FilterSubtitle0, (int)VrFilterModeIndex.Large));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_FilterSubtitle3, (int)VrFilterModeIndex.Auto));
            optionItem.assignSaveDataItem(_saveData.Display_VRFilterMode);
            _OptionListDisplay.addItem(optionItem);
            _OptionListItemVrFilterMode = _OptionListDisplay.Items[_OptionListDisplay.Items.Count - 1];
        }

        internal void setupVrFilterType()
        {
            if (!OptionManager.isPlatformPS4()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.VR_Filterform, (int)DisplayItem.VR_FilterType, via.gui.MsgID.VR_Filterform_Desc, OptionListItem.Mode.Normal,
                !vr.VrManager.IsEnableVRWithInstanceCheck,
                value => {
                    if (!vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemVrFilterType != null && _OptionListItemVrFilterType.SelectIndex != 0) {
                        _OptionListItemVrFilterType.SelectIndex = 0;
                    }
                });
            // The stored values are 1 and 2. The lock callback above forces row 0, which holds
            // value 1.
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_Filterform_Subtitle1, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.VR_Filterform_Subtitle0, 2));
            optionItem.assignSaveDataItem(_saveData.Display_VRFilterType);
            _OptionListDisplay.addItem(optionItem);
            _OptionListItemVrFilterType = _OptionListDisplay.Items[_OptionListDisplay.Items.Count - 1];
        }

        internal void setupVrFrontGuide()
        {
            // Left out under AAASceneTransitionController as well as on every platform other than
            // PS4.
            if (AAASceneTransitionController.EnableBehavior || !OptionManager.isPlatformPS4()) {
                return;
            }
            var optionItem = new OptionListItem(via.gui.MsgID.VR_frontguide, (int)DisplayItem.VR_FrontGuide, via.gui.MsgID.VR_frontguide_Desc, OptionListItem.Mode.Normal,
                !vr.VrManager.IsEnableVRWithInstanceCheck,
                value => {
                    if (!vr.VrManager.IsEnableVRWithInstanceCheck && _OptionListItemVrFrontGuide != null && _OptionListItemVrFrontGuide.SelectIndex != (int)VrFrontGuideIndex.Off) {
                        _OptionListItemVrFrontGuide.SelectIndex = (int)VrFrontGuideIndex.Off;
                    }
                });
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, (int)VrFrontGuideIndex.On));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, (int)VrFrontGuideIndex.Off));
            optionItem.assignSaveDataItem(_saveData.Display_VRFrontGuide);
            _OptionListDisplay.addItem(optionItem);
            _OptionListItemVrFrontGuide = _OptionListDisplay.Items[_OptionListDisplay.Items.Count - 1];
        }

        // グラフィック
        protected void setGraphicsList()
        {
            // Built on every platform, but only PC shows a Graphics row and registers its step.
            _OptionListGraphics = new OptionList();

            // 解像度
            var optionItem = new OptionListItem(via.gui.MsgID.Graphic_Dr, (int)GraphicItem.Dr, via.gui.MsgID.Graphic_Dr_Desc, OptionListItem.Mode.Normal);
            // Fills ResolutionList from the display modes before the resolution item takes its
            // choices.
            createResplutionList();
            optionItem.assignSaveDataItem(_saveData.Graphic_Dr);
            foreach (var info in ResolutionList) {
                optionItem.addItem(new OptionListItem.SelectItem(info.Resolution, info.Index));
            }
            // Read after the choices are added and the save entry bound. The selected value is a
            // DisplayMode index, and it decides which refresh rates the next item offers.
            int resolutionValue = optionItem.getSelectValue();
            _OptionListGraphics.addItem(optionItem);

            // 画面表示
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Mode, (int)GraphicItem.Mode, via.gui.MsgID.Graphic_Mode_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Mode_01, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Mode_02, 1));
            optionItem.assignSaveDataItem(_saveData.Graphic_Mode);
            _OptionListGraphics.addItem(optionItem);

            // リフレッシュレート
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Refreshrate, (int)GraphicItem.Refreshrate, via.gui.MsgID.Graphic_Refreshrate_Desc, OptionListItem.Mode.Normal);
            // Each rate's value is its position in the list. For example, rates "60" and "144"
            // give values 0 and 1.
            RefreshRateList = getRefreshRate(resolutionValue);
            foreach (var rate in RefreshRateList) {
                optionItem.addItem(new OptionListItem.SelectItem(rate, RefreshRateList.IndexOf(rate)));
            }
            optionItem.assignSaveDataItem(_saveData.Graphic_Refreshrate);
            _OptionListGraphics.addItem(optionItem);

            // 垂直同期
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_VSYNC, (int)GraphicItem.VSYNC, via.gui.MsgID.Graphic_VSYNC_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Graphic_VSYNC);
            _OptionListGraphics.addItem(optionItem);

            // フレームレート
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Framerate, (int)GraphicItem.Framerate, via.gui.MsgID.Graphic_Framerate_Desc, OptionListItem.Mode.Normal);
            // Display order differs from stored values: rows 0, 1 and 2 store 2, 0 and 1.
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Framerate_01, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Framerate_02, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Framerate_03, 1));
            optionItem.assignSaveDataItem(_saveData.Graphic_Framerate);
            _OptionListGraphics.addItem(optionItem);

            // アンチエイリアス
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Antialias, (int)GraphicItem.Antialias, via.gui.MsgID.Graphic_Antialias_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Antialias_01, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Antialias_02, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Antialias_03, 2));
            optionItem.assignSaveDataItem(_saveData.Graphic_Antialias);
            _OptionListGraphics.addItem(optionItem);

            // 被写体ブレ
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Motionblur, (int)GraphicItem.Motionblur, via.gui.MsgID.Graphic_Motionblur_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Graphic_Motionblur);
            _OptionListGraphics.addItem(optionItem);

            // 影の品質
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Shadow, (int)GraphicItem.Shadow, via.gui.MsgID.Graphic_Shadow_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_11, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_12, 3));
            optionItem.assignSaveDataItem(_saveData.Graphic_Shadow);
            _OptionListGraphics.addItem(optionItem);

            // オブジェクトの影
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Shadow_Object, (int)GraphicItem.ShadowObject, via.gui.MsgID.Graphic_Shadow_Object_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Graphic_Shadow_Object);
            _OptionListGraphics.addItem(optionItem);

            // 影をキャッシュ
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Shadow_Cache, (int)GraphicItem.ShadowCatche, via.gui.MsgID.Graphic_Shadow_Cache_Desc, OptionListItem.Mode.Normal);
            addOnOffItems(optionItem);
            optionItem.assignSaveDataItem(_saveData.Graphic_Shadow_Cache);
            _OptionListGraphics.addItem(optionItem);

            // テクスチャ質
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Texture, (int)GraphicItem.Texture, via.gui.MsgID.Graphic_Texture_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_10, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_11, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_12, 3));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_13, 4));
            optionItem.assignSaveDataItem(_saveData.Graphic_Texture);
            _OptionListGraphics.addItem(optionItem);

            // テクスチャフィルタリング
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Texture_Filtering, (int)GraphicItem.TextureFiltering, via.gui.MsgID.Graphic_Texture_Filtering_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_11, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_12, 3));
            optionItem.assignSaveDataItem(_saveData.Graphic_Texture_Filtering);
            _OptionListGraphics.addItem(optionItem);

            // アンビエントオクルージョン
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Ambiente_Occlusion, (int)GraphicItem.AmbienteOcclusion, via.gui.MsgID.Graphic_Ambiente_Occlusion_Desc, OptionListItem.Mode.Normal);
            // Off is stored as 5, ahead of the 1–3 quality levels.
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, 5));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_11, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_12, 3));
            optionItem.assignSaveDataItem(_saveData.Graphic_Ambiente_Occlusion);
            _OptionListGraphics.addItem(optionItem);

            // 光の品質
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Reflection, (int)GraphicItem.Reflection, via.gui.MsgID.Graphic_Reflection_Desc, OptionListItem.Mode.Normal);
            // On stores 1 and Off stores 0; the third row reuses a frame-rate label and stores 2.
            // The subsurface-scattering item below has the same layout.
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Framerate_01, 2));
            optionItem.assignSaveDataItem(_saveData.Graphic_Reflection);
            _OptionListGraphics.addItem(optionItem);

            // 表面下散乱
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Subsurface_Scattering, (int)GraphicItem.SubsurfaceScattering, via.gui.MsgID.Graphic_Subsurface_Scattering_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_On, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_Off, 0));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Graphic_Framerate_01, 2));
            optionItem.assignSaveDataItem(_saveData.Graphic_Subsurface_Scattering);
            _OptionListGraphics.addItem(optionItem);

            // エフェクト品質
            optionItem = new OptionListItem(via.gui.MsgID.Graphic_Vfx, (int)GraphicItem.Vfx, via.gui.MsgID.Graphic_Vfx_Desc, OptionListItem.Mode.Normal);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_11, 1));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_02, 2));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Option_Com_12, 3));
            optionItem.assignSaveDataItem(_saveData.Graphic_Vfx);
            _OptionListGraphics.addItem(optionItem);
        }

        // ディスプレイモードから解像度の一覧を作成
        private void createResplutionList()
        {
            // modeIndex counts every DisplayMode entry, including skipped ones, so Index is the
            // entry's position in DisplayMode. Entries with fewer than two space-separated parts
            // are skipped, and a resolution already listed is not added again. For example, "A
            // 60", "A 144", "B 60" give A at 0 and B at 2. The list is never cleared, so later
            // opens add nothing already present.
            int modeIndex = 0;
            foreach (string displayMode in via.render.Renderer.DisplayMode) {
                string[] values = displayMode.Split(' ');
                bool exists = ResolutionList.Exists(info => values[0].Contains(info.Resolution));
                if (values.Length >= 2 && !exists) {
                    ResolutionList.Add(new ResolutionInfo(modeIndex, values[0]));
                }
                ++modeIndex;
            }
        }

        // 指定した解像度のリフレッシュレート一覧を取得
        private static List<string> getRefreshRate(int resId)
        {
            // Splits the entry at resId, takes its resolution, and collects the second field of
            // every entry with the same resolution. Continuing the example, resId 0 gives "60" and
            // "144". A resId outside DisplayMode throws.
            string[] target = via.render.Renderer.DisplayMode[resId].Split(' ');
            var rates = new List<string>();
            foreach (string displayMode in via.render.Renderer.DisplayMode) {
                string[] values = displayMode.Split(' ');
                if (values.Length >= 2 && values[0] == target[0] && !rates.Contains(values[0])) {
                    via.debug.traceLine(values[1]);
                    rates.Add(values[1]);
                }
            }
            return rates;
        }

        // 言語
        public static void setLanguageList(ref OptionList _SetOptionListLanguage, SystemData saveData, OptionMenu.ModeDef optionMode = OptionMenu.ModeDef.Ingame, bool isFirstSettingMenu = false)
        {
            // Static, so it fills whichever list the caller passes by ref. Voice and caption
            // display are disabled single-purpose rows with no save binding. Only the caption row
            // is bound to save data, and its choices come from OptionManager's selectable
            // languages, valued by language.
            _SetOptionListLanguage = new OptionList();

            // ボイス
            var optionItem = new OptionListItem(via.gui.MsgID.Kitchen_Language_02, (int)LangItem.Voice, via.gui.MsgID.Kitchen_Language_02_desc, OptionListItem.Mode.Normal, true);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Kitchen_Language_06, 1));
            _SetOptionListLanguage.addItem(optionItem);

            // 文章
            optionItem = new OptionListItem(via.gui.MsgID.Kitchen_Language_03, (int)LangItem.Caption, via.gui.MsgID.Kitchen_Language_03_desc, OptionListItem.Mode.Normal);
            foreach (OptionManager.CaptionLanguage captionLanguage in SingletonBehavior<OptionManager>.Instance.selectableCaptionLanguage) {
                optionItem.addItem(new OptionListItem.SelectItem(captionLanguage.msgID, (int)captionLanguage.lang));
            }
            optionItem.assignSaveDataItem(saveData.Lang_Caption);
            _SetOptionListLanguage.addItem(optionItem);

            // 文章表示
            optionItem = new OptionListItem(via.gui.MsgID.Kitchen_Language_04, (int)LangItem.Caption_Display, via.gui.MsgID.Kitchen_Language_04_desc, OptionListItem.Mode.Normal, true);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Kitchen_Language_17, (int)DisplayCaption.On));
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Kitchen_Language_18, (int)DisplayCaption.Off));
            _SetOptionListLanguage.addItem(optionItem);
        }

        // レコード
        protected void setRecordList()
        {
            // Each entry is a Record-mode item with one display-only choice.
            _OptionListRecord = new OptionList();
            setupPlaytime();
            setupRestart();
            setupCoin();
            setupMrEveryWhere();
            setupFile();
            setupMedicine();
            setupItembox();
        }

        internal void setupPlaytime()
        {
            // Recomputed on each updateSubMenu. Seconds split into hours, minutes and seconds,
            // capped at 999:59:59. For example, 3725 seconds gives hours 1, minutes "02" and
            // seconds "05". It returns an empty string when SaveDataManager is missing.
            Func<string, string> format = text => {
                if (SingletonBehavior<SaveDataManager>.Instance == null) {
                    return string.Empty;
                }
                int playTime = SingletonBehavior<SaveDataManager>.Instance.getNowPlayTime();
                int minutes = playTime / 60;
                int hours = minutes / 60;
                minutes %= 60;
                int seconds = playTime % 60;
                if (hours > 999) {
                    hours = 999;
                    minutes = 59;
                    seconds = 59;
                }
                return string.Format(text, hours, minutes.ToString("D2"), seconds.ToString("D2"));
            };
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Playtime, (int)RecordItem.Playtime, via.gui.MsgID.Record_Playtime_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.SaveData_Playtime_001, format));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupRestart()
        {
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Restart, (int)RecordItem.Restart, via.gui.MsgID.Record_Restart_Desc, OptionListItem.Mode.Record);
            // The restart count is turned into text once, when the list is built, so it does not
            // change while the menu stays open.
            optionItem.addItem(new OptionListItem.SelectItem(SingletonBehavior<GameManager>.Instance.RestartCount.ToString(), null));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupCoin()
        {
            // Shows -1 when the Achievement instance is missing. The medicine and item-box entries
            // below use the same fallback.
            int count = -1;
            if (SingletonBehavior<Achievement>.Instance != null) {
                count = SingletonBehavior<Achievement>.Instance.getCount(Achievement.VariablesTagID.CountOfCoins);
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Coin, (int)RecordItem.Coin, via.gui.MsgID.Record_Coin_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(count.ToString(), null));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupMrEveryWhere()
        {
            int count = -1;
            if (SingletonBehavior<SaveDataManager>.Instance != null) {
                count = SingletonBehavior<SaveDataManager>.Instance.getEasterEgg();
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Mr, (int)RecordItem.MrEveryWhere, via.gui.MsgID.Record_Mr_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(count.ToString(), null));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupFile()
        {
            // Formats unlocked over maximum file counts into the rate message, and returns an
            // empty string when ItemManager or its FileData is missing.
            Func<string, string> format = text => {
                if (SingletonBehavior<ItemManager>.Instance == null) {
                    return string.Empty;
                }
                if (SingletonBehavior<ItemManager>.Instance.FileData == null) {
                    return string.Empty;
                }
                int unlocked = SingletonBehavior<ItemManager>.Instance.FileData.getUnlockedFileNum();
                int max = SingletonBehavior<ItemManager>.Instance.FileData.getMaxFileNum();
                return string.Format(text, unlocked, max);
            };
            var optionItem = new OptionListItem(via.gui.MsgID.Record_File, (int)RecordItem.File, via.gui.MsgID.Record_File_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(via.gui.MsgID.Com_Rate, format));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupMedicine()
        {
            int count = -1;
            if (SingletonBehavior<Achievement>.Instance != null) {
                count = SingletonBehavior<Achievement>.Instance.getCount(Achievement.VariablesTagID.CountOfUsedCure);
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Medicine, (int)RecordItem.Medicine, via.gui.MsgID.Record_Medicine_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(count.ToString(), null));
            _OptionListRecord.addItem(optionItem);
        }

        internal void setupItembox()
        {
            int count = -1;
            if (SingletonBehavior<Achievement>.Instance != null) {
                count = SingletonBehavior<Achievement>.Instance.getCount(Achievement.VariablesTagID.CountOfOpenItemBox);
            }
            var optionItem = new OptionListItem(via.gui.MsgID.Record_Itembox, (int)RecordItem.Itembox, via.gui.MsgID.Record_Itembox_Desc, OptionListItem.Mode.Record);
            optionItem.addItem(new OptionListItem.SelectItem(count.ToString(), null));
            _OptionListRecord.addItem(optionItem);
        }

        // 項目モード
        private enum ItemMode
        {
            Normal = 0,
            Button,
        }

        // オプションメニュー
        // 表示
        private enum DisplayItem
        {
            /// <summary>
            /// Item IDs passed as each display item's second constructor argument. Their order here
            /// does not set the row order.
            /// </summary>
            Shake = 0,          // カメラシェイク（振動表示）
            Tutorial,           // 操作案内
            Hud,                // HUD
            AimColor,           // クロスヘア色
            Aim,                // クロスヘア
            Brightness,         // 明るさ
            Screen,             // 画面端
            VR_Mode,            // VR使用設定
            VR_FilterMode,      // VRフィルター
            VR_FilterType,      // VRフィルター形状
            VR_FrontGuide,      // VRフロント案内
        }

        // クロスヘア
        public enum ReticleDisplay
        {
            /// <summary>
            /// Stored values for the crosshair display choices in setupAim.
            /// </summary>
            AlwaysDisplay = 0,      // 常時表示
            AimDisplay = 1,         // エイム時表示
            Hide = 2,               // 非表示
        }

        // クロスヘア色
        public enum ReticleColor
        {
            White = 0,
            Red,
            Blue,
            Green,
            Black,
        }

        // 右パネルの状態
        public enum RightPanelState
        {
            /// <summary>
            /// Names played on the side panel by createRightPanel through ToString.
            /// </summary>
            DEFAULT,        // デフォルトパターン
            EXTRAGAME,      // エクストラゲーム
            RENET,          // ReNet
        }

        /// <summary>
        /// 操作項目
        /// </summary>
        private enum ControlItem
        {
            /// <summary>
            /// Item IDs for the control items; the row order comes from setControlList.
            /// </summary>
            Vibration = 0,          // コントローラ振動表示
            AimAssist,              // エイムアシスト
            HeadRot,                // 首回転
            MouseBtnReverse,        // マウスボタン左右逆転
            MouseFixing,            // マウス固定
            MouseInertia,           // マウス慣性
            Keybind,                // キーバインド変更
            RotDirection,           // カメラ回転方向
            RotType,                // カメラ回転方式
            RotSpeed,               // カメラ回転速度
            RotInertia,             // カメラ回転慣性
            SmoothCrouching,        // 走る構えモーションの軸補間
            SwapLR12,               // L12R12入れ替え
            SwapLR,                 // LR入れ替え
            SwapLRStick,            // LRスティック入れ替え
            SwapL3R3,               // L3R3入れ替え
        }

        // グラフィック
        private enum GraphicItem
        {
            /// <summary>
            /// Item IDs for the graphics items. DepthOfFiled has no item built in setGraphicsList.
            /// </summary>
            Dr = 0,                 // 解像度
            Mode,                   // 画面表示
            Refreshrate,            // リフレッシュレート
            VSYNC,                  // 垂直同期
            Framerate,              // フレームレート
            Antialias,              // アンチエリアス
            Motionblur,             // 被写体ブレ
            DepthOfFiled ,          // 被写界深度
            Shadow,                 // 影の品質
            ShadowObject,           // オブジェクトの影
            ShadowCatche,           // 影をキャッシュ
            Texture,                // テクスチャ質
            TextureFiltering,       // テクスチャフィルタリング
            AmbienteOcclusion,      // アンビエントオクルージョン
            Reflection,             // 光の品質
            SubsurfaceScattering,   // 表面下散乱
            Vfx,                    // エフェクト品質
        }

        // 言語の項目
        private enum LangItem
        {
            Voice = 0,          // ボイスリスト
            Caption,            // 文章リスト
            Caption_Display,    // 文章表示
        }

        // 文章表示の選択値
        private enum DisplayCaption
        {
            On = 0,
            Off,
        }

        // レコードの項目
        private enum RecordItem
        {
            Playtime = 0,       // プレイ時間
            Restart,            // リスタアート回数
            Coin,               // コイン枚数
            MrEveryWhere,       // Mr.エヴリデイ
            File,               // ファイル
            Picture,            // ピクチャー
            Medicine,           // 回復薬の使用数
            Itembox,            // アイテム箱を開けた数
        }

        // サウンド
        private enum AudioItem
        {
            /// <summary>
            /// Item IDs for the audio items. The explicit values equal the implicit ones.
            /// </summary>
            Volume = 0,         // すべての音
            Volume_BGM,         // BGM
            Volume_SE = 2,      // SE
            Volume_System = 3,  // システム音
            Virtual_Surround = 4,   // バーチャルサラウンド
            Audio_Speaker_Type = 5, // スピーカーの種類
            Dynamic_Range_Control = 6, // ダイナミックレンジ圧縮モード
        }

        /// <summary>
        /// バーチャルサラウンドの選択して値
        /// </summary>
        internal enum VirtualSurroundOnOffIndex {
            On,
            Off,
        };

        internal enum Dynamicrange {
            Large,
            Small,
        }

        /// <summary>
        /// オーディオ出力デバイスの選択肢
        /// </summary>
        internal enum SpeakerType{
            Surround,       // テレビ or AVアンプ経由のサラウンド
            TV,             // テレビの内蔵スピーカー
            Headphone,      // ヘッドホン
        }

        /// <summary>
        /// オプション方法（メインメニューから、ゲーム中のポーズメニューから、タイトル画面の設定から）
        /// </summary>
        public enum ModeDef
        {
            /// <summary>
            /// Where the menu was opened from. It chooses the VR tracking set, the state prefix,
            /// the Record row, the VR confirmation texts and how waitClose finishes.
            /// </summary>
            MainMenu,       // メインメニューから
            MainMenu_VR,    // VRメインメニューから
            Ingame,         // ゲーム中のポーズメニューから
            IngameTitle_VR, // タイトル画面の設定から
        }

        // VR表示の追従パラメータ
        private enum TrackingParamType
        {
            Ingame = 0,
            MainMenu,
            IngameTitle,
        }

        /// <summary>
        /// カメラ調整の項目名
        /// </summary>
        private enum CameraItem
        {
            NormalFOV = 0,  // 通常時視野
            AimFOV,         // エイム時視野
            RotDirc,        // 回転方向
            RotSpd,         // 回転速度
            RotInertia,     // 回転慣性
            Shake,          // 振動表示
        }

        private enum ShakeIndex
        {
            On = 0, // ON
            Off,    // OFF
        }

        /// <summary>
        /// エイムアシストの選択値
        /// </summary>
        private enum AimAssistIndex
        {
            On,     // ON
            Off,    // OFF
        }

        /// <summary>
        /// 首回転の項目選択値
        /// </summary>
        private enum HeadRotIndex
        {
            None,     // NONE
            AxisZ,    // Z軸参照
        }

        /// <summary>
        /// マウスボタンの左右逆転の選択値
        /// </summary>
        private enum MouseBtnRev
        {
            Normal,     // 初期状態
            Reverse,    // 逆転状態
        }

        /// <summary>
        /// カメラ回転方式の選択値
        /// </summary>
        private enum RotTypeIndex
        {
            Incremental,    // 差分値
            Angular,        // 角度
        }

        // 0～10の共通
        public enum Num10
        {
            /// <summary>
            /// Bounds for addNumItems; each name's value equals its number.
            /// </summary>
            Value0 ,    //  0
            Value1 ,    //  1
            Value2 ,    //  2
            Value3 ,    //  3
            Value4 ,    //  4
            Value5 ,    //  5
            Value6 ,    //  6
            Value7 ,    //  7
            Value8 ,    //  8
            Value9 ,    //  9
            Value10,    //  10
        }

        // 0/1の共通
        public enum OnOff
        {
            /// <summary>
            /// Values stored by addOnOffItems: On is 0, Off is 1.
            /// </summary>
            On  = 0,    //  0
            Off = 1,    //  1
        }

        // オプションのページ
        private enum OptionPage
        {
            Brightness = 0,     // 明るさ調整
            Screen,             // 画面端調整
        }

        // オプション画面種類
        public enum OptionScreenType
        {
            /// <summary>
            /// Screen kind set in OptionType. It chooses the left rows, the title and whether the
            /// right side is a settings list or the side panel.
            /// </summary>
            Option = 0,             // オプション
            ExtraGame = 1,          // 追加ゲーム
            SpecialFeature = 2,     // 特別編集
        }

        // Vrフィルター状態の選択値
        private enum VrFilterModeIndex {
            Off,
            Small,
            Large,
            Auto,
        }

        // Vrフィルター形状の選択値
        private enum VrFilterTypeIndex {
            /// <summary>
            /// Horizon is 0 and Overall is 1; setupVrFilterType stores 1 and 2 directly.
            /// </summary>
            Horizon,
            Overall,
        }

        // VRフロント案内の選択値
        private enum VrFrontGuideIndex {
            On,
            Off,
        }

        // Scren resolution setting
        public class ResolutionInfo
        {
            /// <summary>
            /// One resolution choice: its DisplayMode position and the resolution text.
            /// </summary>
            private int     _index;
            private string  _resolution;
            public ResolutionInfo() { }
            public ResolutionInfo(int index, string resolution) {
                _index = index;
                _resolution = resolution;
            }
            public int Index{
                get { return _index; }
            }
            public string Resolution {
                get { return _resolution; }
            }
        }

        /// <summary>
        /// Persists across opens and is only ever added to; createResplutionList skips resolutions
        /// already present.
        /// </summary>
        public List<ResolutionInfo> ResolutionList = new List<ResolutionInfo>();
        /// <summary>
        /// Replaced with a new list each time the refresh-rate item is built.
        /// </summary>
        public List<string> RefreshRateList = new List<string>();

        /// <summary>
        /// コンフィグ右メニュー 列：解像度+リフレッシュレート
        /// </summary>
        public enum DisplayModeCol
        {
            /// <summary>
            /// Column positions in a DisplayMode entry after splitting on spaces: 0 is the
            /// resolution and 1 the refresh rate, matching values[0] and values[1] above.
            /// </summary>
            Resolution = 0,         // 解像度
            Refreshrate,            // リフレッシュレート
        }
    }
}
