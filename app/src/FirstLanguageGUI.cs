/*
 * Runs a language-selection screen built on an option list. Its phases are stepped through by a
 * ProcStepHelper that onOpen fills and onOpenUpdate drives each frame. Opening pauses the game and
 * enters Main, which builds the language option list from the system save data, labels the list
 * rows and shows the screen. Decide on the language row applies all system save items and enters
 * ChangeFont. ChangeFont waits until the option manager stops applying, or until the new
 * language's font is loaded, then requests close and opens the next boot menu. Closing disposes
 * the option list and clears the option manager's fade-out-on-language-change flag that onOpen
 * set.
 */
using System;
using via;
using via.gui;
using via.storage.saveService;

namespace app
{
    /// <summary>    
    /// 初回起動時の言語選択画面
    /// </summary>
    public class FirstLanguageGUI : MenuBase
    {
        /// <summary>
        /// Sound name hashes, computed once when the type is loaded through via.str.makeHash.
        /// </summary>
        public static readonly uint STRG_BACK = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
        public static readonly uint STRG_CURSOL = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
        public static readonly uint STRG_CHENGE_VALUE = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_CHENGE_VALUE");
        public static readonly uint STRG_DECIDE = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");

        // 言語項目のリスト位置
        private const uint LanguageItemIndex = 3;

        /// <summery>
        /// 実行モード
        /// </summery>
        public enum ModeDef
        {
            /// <summery>
            /// ファーストブート/言語選択キャンセル
            /// </summery>
            First = 0,

            /// <summery>
            /// 通常時
            /// </summery>
            Normal,

            /// <summery>
            /// 別のUIからの遷移
            /// </summery>
            Back,
        }

        /// <summery>ステップ</summery>
        private enum Step
        {
            /// <summery>言語保存</summery>
            SystemSave = 0,

            /// <summery>言語アロケイト待ち</summery>
            SystemLoadWait,

            /// <summery>言語一覧</summery>
            Main,

            /// <summery>文言表示エレメント破棄待ち</summery>
            ChangeFont,

            /// <summery>次のプロセスへ/RequsetClose</summery>
            GoNext,
        }

        /// <summery>ステップパラメーター定義</summery>
        private class StepParam
        {
            public StepParam(Step step, string elemName, Guid guideMsgID)
            {
                Step = step;
                GUIElemName = elemName;
                GuideDescriptMsgID = guideMsgID;
            }

            public Step Step;
            public string GUIElemName;
            public Guid GuideDescriptMsgID;
        }

        /// <summery>実行モード</summery>
        /// 初回起動フラグ  
        public ModeDef Mode { get; set; }

        /// <summary>
        /// Wraps the SimpleList at main/SimpleList. Each row's ListIndex indexes into
        /// _OptionList.Items.
        /// </summary>
        GUIElementCache<SimpleList> _RList = null;
        OptionList _OptionList = null;
        /// <summary>
        /// System save data reference taken when Main starts and passed to setLanguageList.
        /// </summary>
        private SystemData _saveData;

        /// <summary>
        /// Frame counter the SystemSave step uses to wait a few updates before checking whether
        /// saving has ended.
        /// </summary>
        private int _SaveWait;
        private ProcStepHelper _Step = new ProcStepHelper();
        /// <summary>
        /// Message language recorded when ChangeFont starts. It is compared each frame to detect
        /// the language switch.
        /// </summary>
        private Language OldLangCaption;
        /// <summary>
        /// Set on open so the first selection change, made while the screen is still hidden, plays
        /// no cursor sound.
        /// </summary>
        private bool IsSkipFirstCursolSound;

        protected override void onStart()
        {
            _RList = new GUIElementCache<SimpleList>("main/SimpleList", GUIControl);
            if (_RList.Element != null)
            {
                _RList.Element.SelectionChanged = selectionChangedSub;
                // The list stays non-interactive until changeStepMain enables it.
                _RList.Element.Interactive = false;
                _RList.Element.Visible = true;
            }
            // 初回時用にGUIは表示しないようしておく。（初回時は言語設定しかないので、自動的に2ページに遷移）
            GameObject.DrawSelf = false;
        }

        private void selectionChangedSub()
        {
            // 初回は表示前なのでスルー
            if (IsSkipFirstCursolSound) IsSkipFirstCursolSound = false;
            else MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);

            // The sound step above runs before this return, so the skip flag is used up even while
            // the menu is closed or the option list does not exist yet.
            if (!IsOpen || _RList == null || _OptionList == null) return;
            // Keeps the option list's active item in step with the selected row, then refreshes
            // the guide description for it.
            _OptionList.setActive((int)_RList.Element.SelectedIndex);
            updateSubGuideIcon();
        }

        protected override void onOpen()
        {
            pauseGame(true);

            GameObject.DrawSelf = false;
            setSegment(GUISegmentOrder.Title);
            IsSkipFirstCursolSound = true;

            // The step list is cleared and rebuilt on each open. Each step pairs an enter callback
            // that receives the previous step with a per-frame update.
            _Step.clearElement();
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain));
            _Step.addElement(new ProcStepHelper.Element((int)Step.SystemSave, changeStepSystemSave, updateStepSystemSave));
            _Step.addElement(new ProcStepHelper.Element((int)Step.SystemLoadWait, changeStepSystemLoadWait, updateStepSystemLoadWait));
            _Step.addElement(new ProcStepHelper.Element((int)Step.ChangeFont, changeStepChangeFont, updateStepChangeFont));
            // onClose turns this back off.
            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = true;

            _Step.changeStep((int)Step.Main);
        }

        private void createSubMenu()
        {
            // Puts the cursor on the language row before the row titles are filled in.
            _RList.Element.SelectedIndex = LanguageItemIndex;
            updateSubmenuItems();
        }

        private void updateSubMenu()
        {
            const string NameOption = "/list_text/m_value";
            const string NameLeftArrow = "/list_text/c_arw_L";
            const string NameRightArrow = "/list_text/c_arw_R";
            via.gui.SelectItem[] items = _RList.Element.Items;

            foreach (var it in items)
            {
                // GUI表示初期化
                it.Visible = true;
                it.CanSelect = true;

                Text prmCtrl = (it.getObject(NameOption) as Text);
                Panel leftArrow = (it.getObject(NameLeftArrow) as Panel);
                Panel rightArrow = (it.getObject(NameRightArrow) as Panel);

                // Only rows backed by an option item get a value and arrows, and only when that
                // item is in Normal mode.
                if (it.ListIndex < _OptionList.Items.Count)
                {
                    OptionListItem btnData = _OptionList.Items[it.ListIndex];
                    if (btnData._ItemMode == OptionListItem.Mode.Normal)
                    {
                        // The current choice's message id is preferred. When it is empty, the
                        // literal text is shown instead.
                        Guid dispId = btnData._Items[btnData.SelectIndex].DispMessageID;
                        if (dispId != Guid.Empty) prmCtrl.MessageId = dispId;
                        else prmCtrl.Message = btnData._Items[btnData.SelectIndex].DispMessageText;
                        prmCtrl.Visible = true;
                        leftArrow.Visible = true;
                        rightArrow.Visible = true;

                        // A disabled item disables its row and plays no arrow cue.
                        if (btnData.IsDisable) it.Enabled = false;
                        else
                        {
                            // 項目の内容が変わったキューを出す
                            switch (btnData.ArrowAnimFlag)
                            {
                                // An arrow flag plays that side's DECIDE animation from frame 0
                                // and is then cleared, so each change is cued once.
                                case OptionMenu.ArrowDirc.Left:
                                    leftArrow.PlayState = "DECIDE";
                                    leftArrow.PlayFrame = 0.0f;
                                    btnData.ArrowAnimFlag = OptionMenu.ArrowDirc.None;
                                    break;

                                case OptionMenu.ArrowDirc.Right:
                                    rightArrow.PlayState = "DECIDE";
                                    rightArrow.PlayFrame = 0.0f;
                                    btnData.ArrowAnimFlag = OptionMenu.ArrowDirc.None;
                                    break;
                            }
                        }
                    }
                }
            }

            if (_RList.Element.Interactive)
                _OptionList.update(); // アプライ中タイミングで値をいじると動きの頂点がブレるみたいなのでInterativeを同期
        }

        /// <summary>
        /// 言語表示更新
        /// </summary>
        private void updateSubmenuItems()
        {
            const string NameOption = "/list_text/m_title";
            via.gui.SelectItem[] items = _RList.Element.Items;

            foreach (var it in items)
            {
                Text title = (it.getObject(NameOption) as Text);

                // Rows beyond the option items keep their titles unchanged.
                if (it.ListIndex < _OptionList.Items.Count)
                {
                    OptionListItem btnData = _OptionList.Items[it.ListIndex];
                    title.MessageId = btnData._ItemNameMessageID;
                }
            }
        }

        protected override void onClose()
        {
            // オプションリスト
            if (this._OptionList != null)
            {
                // Disposed here and set to null, so selectionChangedSub and a later open do not
                // use the old list.
                this._OptionList.dispose();
                this._OptionList = null;
            }

            endGuideIcon();

            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = false;
        }

        protected override void onClosed()
        {
        }


        //============================================================
        // 文言キー解決
        //============================================================
        private string getMainSelectItemName()
        {
            if (_RList.Element == null) return "";

            // Returns the name of the row at the selected index, or an empty string when the list
            // element is missing.
            return _RList.Element.Items[_RList.Element.SelectedIndex].Name;
        }

        //============================================================
        // Mainメニュー処理
        //============================================================
        protected void changeStepMain(int breforeStep)
        {
            // Order matters here: the option list is built and the rows are filled before the view
            // opens and the guide is updated, because updateSubGuideIcon reads the option items.
            _saveData = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData;
            // 共通の設定 現在のオプション項目
            OptionMenu.setLanguageList(ref _OptionList, this._saveData, OptionMenu.ModeDef.MainMenu);
            if (_OptionList != null)
            {
                // The option list's own selection and active item are reset to 0, even though the
                // row cursor is then placed on the language row.
                _OptionList.SelectIndex = 0;
                _OptionList.valueRefresh();
                _OptionList.setActive(0);
                createSubMenu();
                updateSubMenu();
            }
            // setBeforeValue is called except when this screen was reached from another UI.
            if(Mode != ModeDef.Back) SingletonBehavior<OptionManager>.Instance.setBeforeValue();

            // DrawSelf must be true before updateSubGuideIcon runs, because that method returns
            // immediately while drawing is off.
            GameObject.DrawSelf = true;
            GUIControl.Component.View.open();

            // ガイドアイコン更新
            GuideIcon.SettingData guideData = new GuideIcon.SettingData("guide5");
            startGuideIcon(guideData);
            updateSubGuideIcon();

            if (_RList.Element != null)
            {
                _RList.Element.Interactive = true;
                _RList.Element.Visible = true;
            }

            // Pad checking starts here and is advanced in updateStepMain on each frame that passes
            // the cut-in check.
            SingletonBehavior<PadManager>.Instance.startCheckStartPad();
        }
        protected void updateStepMain()
        {
            // Rows and guide are refreshed every frame, before the cut-in check, so they stay
            // current even while input is held back.
            updateSubMenu();
            updateSubGuideIcon();

            // Input is ignored until the menu manager reports its cut-in closed.
            if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin())
            {
                return;
            }

            SingletonBehavior<PadManager>.Instance.updateCheckStartPad();

            // 「フォント変更」決定
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true) && _RList.Element.SelectedIndex == LanguageItemIndex)
            {
                // Decide counts only on the language row. Elsewhere the list stays interactive
                // unless the option manager is applying a change.
                MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
                _Step.changeStep((int)Step.ChangeFont);
                return;
            }
            else if (SingletonBehavior<OptionManager>.Instance.isApplying())
            {
                _RList.Element.Interactive = false;
            }
            else
            {
                // 通常状態
                _RList.Element.Interactive = true;
            }
        }

        //============================================================
        // 文言表示エレメント破棄
        //============================================================
        protected void changeStepChangeFont(int breforeStep)
        {
            // Removes the guide and locks the list so no other row can be chosen while the change
            // is applied.
            endGuideIcon();

            _RList.Element.Interactive = false;

            // applyAllItem starts the apply. OldLangCaption records the message language right
            // after that call, for the comparison in updateStepChangeFont.
            SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.applyAllItem();
            OldLangCaption = GUISystem.MessageLanguage;
        }

        protected void updateStepChangeFont()
        {
            // Moves on as soon as applying ends. While applying is still in progress, it moves on
            // early only once the message language differs from the recorded one and that
            // language's font is loaded, and it hides the screen first.
            if (!SingletonBehavior<OptionManager>.Instance.isApplying())
            {
                openNextMenu();
            }
            else
            {
                // 言編が変わった時 かつ フォントが読み込み終わっているとき表示を破棄
                if (OldLangCaption != GUISystem.MessageLanguage && GUISystem.isLoadedFont(GUISystem.MessageLanguage))
                {
                    GameObject.DrawSelf = false;

                    openNextMenu();
                }
            }
        }
        private void openNextMenu()
        {
            // Close is requested first, then the next menu is picked. Brightness adjustment is
            // opened when scene transitions are disabled or VR is not enabled, and the first
            // settings menu when VR is enabled.
            RequestClose = true;

            if (!AAASceneTransitionController.EnableBehavior)
            {
                SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
                return;
            }
            if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
            {
                SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal);
                return;
            }
            else
            {
                SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
                return;
            }
        }

        //============================================================
        // システムセーブ
        //============================================================
        protected void changeStepSystemSave(int breforeStep)
        {
            // Requests a system save and restarts the frame counter.
            SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
            _SaveWait = 0;
        }

        protected void updateStepSystemSave()
        {
            // The first three updates only count (0 to 1, 1 to 2, 2 to 3). The fourth is the first
            // to check whether saving has ended, and either save result then returns to Main.
            if (_SaveWait > 2)
            {
                if (!SingletonBehavior<SaveDataManager>.Instance.isNowSaving())
                {
                    SaveResult saveResult = SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult();
                    if (saveResult != SaveResult.Good)
                    {
                        _Step.changeStep((int)Step.Main);
                    }
                    else
                    {
                        _Step.changeStep((int)Step.Main);
                    }
                }
            }
            else
            {
                _SaveWait++;
            }
        }

        //============================================================
        // システムロード待ち
        //============================================================
        protected void changeStepSystemLoadWait(int breforeStep)
        {
        }

        protected void updateStepSystemLoadWait()
        {
            // Returns to Main only once the save service reports success, loading has ended and no
            // option is being applied. Until then it keeps waiting.
            if (SaveService.SaveState == SaveState.SaveSucceeded)
            {
                if (!SingletonBehavior<SaveDataManager>.Instance.isNowLoading())
                {
                    if (SingletonBehavior<OptionManager>.Instance.isApplying() == false)
                        _Step.changeStep((int)Step.Main);
                }
            }
        }

        protected override void onOpenUpdate()
        {
            // Runs the update of the current step, and the enter callback of any step changed to.
            _Step.update();
        }

        private void updateSubGuideIcon()
        {
            // Does nothing while the screen is hidden, so no guide appears before Main shows the
            // view.
            if (!GameObject.DrawSelf) return;

            GuideIcon.SettingData guideData = new GuideIcon.SettingData();
            guideData.GuideID = "guide5";
            // A selected row past the option items clears the description. A disabled item shows a
            // fixed cannot-choose message, and any other item shows its own description.
            if (_RList.Element.SelectedIndex >= _OptionList.Items.Count)
            {
                guideData.Desc_MessageID = Guid.Empty;
            }
            else
            {
                if (_OptionList.Items[(int)_RList.Element.SelectedIndex].IsDisable)
                {
                    guideData.Desc_MessageID = MsgID.Cannot_Choice_Desc_01;
                }
                else
                {
                    guideData.Desc_MessageID = _OptionList.Items[(int)_RList.Element.SelectedIndex]._DescMessageID;
                }
            }

            startGuideIcon(guideData);
        }
    }
}
