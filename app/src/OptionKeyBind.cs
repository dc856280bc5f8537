/*
 * Drives a key-binding option menu in which each row of a scroll list shows an action label with a
 * primary and a secondary keyboard or mouse key. onStart takes the per-row bindings from the
 * system save data and builds error-flag lists of the same length. onOpenUpdate then runs each
 * frame as a three-way state machine: normal navigation, capturing a new key, or waiting on a
 * reset-to-default confirmation. Each edit writes into the shared save-data list and is followed
 * by checkErrorList, which marks slots whose key clashes with another row, and updateList redraws
 * texts and marks from that state every frame. OptionKeyBindData holds the fixed definition of a
 * row and OptionKeyBindSaveData the user's stored keys.
 */
using System;
using System.Collections.Generic;
using via.attribute;
using via.hid;

namespace app
{
    /// <summary>
    /// The row index ties together KeyBindDefaultList, the save-data list and the two error-flag
    /// lists, so the save list must be at least as long as KeyBindDefaultList, which sets the
    /// scroll list's item count.
    /// </summary>
    public class OptionKeyBind : MenuBase
    {
        // ｽﾃｽﾃﾑﾃﾞﾃｰﾀ
        private SystemData _SystemData;

        // ｾｰﾌﾞﾃﾞｰﾀ情報
        private List<OptionKeyBindSaveData> _KeyBindSaveData;

        /// <summary>
        /// The scroll list reports the current row through SelectedIndex and exposes its Items,
        /// each carrying its own ListIndex; every per-row lookup here goes through those indices.
        /// </summary>
        private via.gui.ScrollList _MenuElem;

        /// <summary>
        /// LastIndex and LastCol remember the slot last drawn as focused so updateListKey can reset
        /// it; -1 matches no row, so the first refresh unfocuses nothing.
        /// </summary>
        private int LastIndex = -1;
        private SlotType LastCol;
        /// <summary>
        /// The column the cursor sits in; its integer value 0 or 1 is spliced into the object paths
        /// list_key0 and list_key1.
        /// </summary>
        private SlotType CursorCol;

        // ﾃﾞﾌｫﾙﾄﾎﾞﾀﾝﾘﾋﾟｰﾄ用ｳｪｲﾄ
        private float _DPadKeyRepeatWait = 0.16f;
        /// <summary>
        /// Counts down in seconds; while above zero, left/right input is ignored, so a column
        /// switch can happen at most once per _DPadKeyRepeatWait (0.16 s).
        /// </summary>
        private float _DPadWait = 0f;

        /// <summary>
        /// These two flags choose the branch of onOpenUpdate, capture taking precedence over the
        /// confirmation wait; the scroll list is made non-interactive when either is entered.
        /// </summary>
        private bool _isKeyReceive;
        private bool _isWaitDefault;

        /// <summary>
        /// Holds the key a slot had before capture started, so it can be written back if capture is
        /// cancelled.
        /// </summary>
        private via.hid.KeyboardKey _KeyDefault;

        /// <summary>
        /// Set while the reset confirmation is open and cleared once the dialog has closed.
        /// </summary>
        private app.cutin.CutinHandle2Choice _cutinHandle;

        /// <summary>
        /// Declaration order fixes Primary as 0 and Secondary as 1, the numbers used in the GUI
        /// object paths.
        /// </summary>
        private enum SlotType
        {
            Primary,
            Secondary,
        }

        /// <summary>
        /// （親クラスの関数をオーバーライド）
        /// </summary>
        protected override void onStart()
        {
            // The system data is read once; with none, the bindings list is empty and the scroll
            // list gets zero items.
            _SystemData = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData;
            if (_SystemData != null)
            {
                // Shares the list instead of building a new one, so every write in
                // setSelectedValue lands in the system save data.
                _KeyBindSaveData = _SystemData.KeyBindSaveDataList;
            }
            else
            {
                _KeyBindSaveData = new List<OptionKeyBindSaveData>();
            }

            var rGUIController = new via.gui.GUIController(this.GameObject);
            _MenuElem = rGUIController.tryGetObject<via.gui.ScrollList>("/c_option/ScrollList");
            _MenuElem.Interactive = true;
            // ItemMax comes from the definition list, not the save list, so updateList and
            // getSelectedValue rely on the save list having at least as many entries.
            _MenuElem.ItemMax = (uint)(_SystemData != null ? _SystemData.KeyBindDefaultList.Count : 0);

            // エラーリストをクリア
            _errorFlagsPrimary.Clear();
            // Both flag lists are rebuilt with one false entry per save entry before
            // checkErrorList writes into them by index; without this its indexers would be out of
            // range.
            _errorFlagsSecondary.Clear();
            foreach (var d in _KeyBindSaveData)
            {
                _errorFlagsPrimary.Add(false);
                _errorFlagsSecondary.Add(false);
            }

            // エラーリストを更新
            checkErrorList();

            // First draw of texts and marks; focus colors come from onOpenUpdate once the selected
            // index differs from LastIndex, which starts at -1.
            updateList();
        }

        /// <summary>
        /// One flag per row and slot; true shows the ERROR mark for that slot in updateList.
        /// </summary>
        private List<bool> _errorFlagsPrimary = new List<bool>();
        private List<bool> _errorFlagsSecondary = new List<bool>();
        /// <summary>
        /// Recomputes every flag from scratch by comparing each row's two keys against both keys of
        /// every other row, so each call costs O(n²). A slot is flagged when its key equals another
        /// row's key, unless both sides still hold their own defaults. A zero key is never flagged,
        /// and a row's own two slots are not compared. Example: row 0 with default W bound to W,
        /// row 1 with default S bound to W: row 0 tests (W!=W)||(W!=S), true; row 1 tests (W!=S),
        /// true; both primaries are flagged.
        /// </summary>
        private void checkErrorList()
        {
            foreach (var data in _KeyBindSaveData)
            {
                // IndexOf finds the row position of this entry object; id1 and id2 also index
                // KeyBindDefaultList, which must therefore be at least as long as the save list.
                var id1 = _KeyBindSaveData.IndexOf(data);

                // Reset before comparing so that a clash removed by the latest edit also clears
                // its mark.
                _errorFlagsPrimary[_KeyBindSaveData.IndexOf(data)] = false;
                _errorFlagsSecondary[_KeyBindSaveData.IndexOf(data)] = false;

                foreach (var data2 in _KeyBindSaveData)
                {
                    var id2 = _KeyBindSaveData.IndexOf(data2);

                    // 自分自身は対象外
                    if (id1 == id2)
                    {
                        // Skipping the same row keeps a key from matching itself.
                        continue;
                    }

                    // Primary(c1)
                    if (data.Primary != 0)
                    {
                        // Primary と Primary
                        if (data.Primary == data2.Primary)
                        {
                            // デフォルトキーはエラー対象外
                            if ((data.Primary != _SystemData.KeyBindDefaultList[id1].DefaultPrimary) || (data2.Primary != _SystemData.KeyBindDefaultList[id2].DefaultPrimary))
                            {
                                // Because of the OR, only the case where both rows hold their own
                                // default primary is exempt; one changed side is enough to flag
                                // this row.
                                _errorFlagsPrimary[_KeyBindSaveData.IndexOf(data)] = true;
                            }
                        }

                        // Primary と Secondary
                        if (data.Primary == data2.Secondary)
                        {
                            // デフォルトキーはエラー対象外
                            if ((data.Primary != _SystemData.KeyBindDefaultList[id1].DefaultPrimary) || (data2.Secondary != _SystemData.KeyBindDefaultList[id2].DefaultSecondary))
                            {
                                // Same default exemption, checked against the other row's default
                                // secondary.
                                _errorFlagsPrimary[_KeyBindSaveData.IndexOf(data)] = true;
                            }
                        }
                    }

                    // Secondary(c2)
                    if (data.Secondary != 0)
                    {
                        // Secondary と Primary
                        if (data.Secondary == data2.Primary)
                        {
                            // デフォルトキーはエラー対象外
                            if ((data.Secondary != _SystemData.KeyBindDefaultList[id1].DefaultSecondary) || (data2.Primary != _SystemData.KeyBindDefaultList[id2].DefaultPrimary))
                            {
                                // A clash here marks only this row's secondary flag; the other row
                                // gets its own flag when the outer loop reaches it.
                                _errorFlagsSecondary[_KeyBindSaveData.IndexOf(data)] = true;
                            }
                        }

                        // Secondary と Secondary
                        if (data.Secondary == data2.Secondary)
                        {
                            // デフォルトキーはエラー対象外
                            if ((data.Secondary != _SystemData.KeyBindDefaultList[id1].DefaultSecondary) || (data2.Secondary != _SystemData.KeyBindDefaultList[id2].DefaultSecondary))
                            {
                                _errorFlagsSecondary[_KeyBindSaveData.IndexOf(data)] = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each bindable key to a GUI icon tag. During capture onOpenUpdate accepts only keys
        /// present here, and keys absent from it, including an unbound slot, render as empty text
        /// through getIconag. Mouse buttons are in the map, so they can be bound like keys.
        /// </summary>
        private Dictionary<via.hid.KeyboardKey, string> KeyIcontagConv = new Dictionary<via.hid.KeyboardKey, string>() {
            { via.hid.KeyboardKey.F1,"KEY_F1" },
            { via.hid.KeyboardKey.F2,"KEY_F2" },
            { via.hid.KeyboardKey.F3,"KEY_F3" },
            { via.hid.KeyboardKey.F4,"KEY_F4" },
            { via.hid.KeyboardKey.F5,"KEY_F5" },
            { via.hid.KeyboardKey.F6,"KEY_F6" },
            { via.hid.KeyboardKey.F7,"KEY_F7" },
            { via.hid.KeyboardKey.F8,"KEY_F8" },
            { via.hid.KeyboardKey.F9,"KEY_F9" },
            { via.hid.KeyboardKey.F10,"KEY_F10" },
            { via.hid.KeyboardKey.F11,"KEY_F11" },
            { via.hid.KeyboardKey.F12,"KEY_F12" },
            { via.hid.KeyboardKey.A,"KEY_A" },
            { via.hid.KeyboardKey.B,"KEY_B" },
            { via.hid.KeyboardKey.C,"KEY_C" },
            { via.hid.KeyboardKey.D,"KEY_D" },
            { via.hid.KeyboardKey.E,"KEY_E" },
            { via.hid.KeyboardKey.F,"KEY_F" },
            { via.hid.KeyboardKey.G,"KEY_G" },
            { via.hid.KeyboardKey.H,"KEY_H" },
            { via.hid.KeyboardKey.I,"KEY_I" },
            { via.hid.KeyboardKey.J,"KEY_J" },
            { via.hid.KeyboardKey.K,"KEY_K" },
            { via.hid.KeyboardKey.L,"KEY_L" },
            { via.hid.KeyboardKey.M,"KEY_M" },
            { via.hid.KeyboardKey.N,"KEY_N" },
            { via.hid.KeyboardKey.O,"KEY_O" },
            { via.hid.KeyboardKey.P,"KEY_P" },
            { via.hid.KeyboardKey.Q,"KEY_Q" },
            { via.hid.KeyboardKey.R,"KEY_R" },
            { via.hid.KeyboardKey.S,"KEY_S" },
            { via.hid.KeyboardKey.T,"KEY_T" },
            { via.hid.KeyboardKey.U,"KEY_U" },
            { via.hid.KeyboardKey.V,"KEY_V" },
            { via.hid.KeyboardKey.W,"KEY_W" },
            { via.hid.KeyboardKey.X,"KEY_X" },
            { via.hid.KeyboardKey.Y,"KEY_Y" },
            { via.hid.KeyboardKey.Z,"KEY_Z" },
            { via.hid.KeyboardKey.Oemortusemi,"KEY_COLON" },
            { via.hid.KeyboardKey.OEM_1,"KEY_SEMICOLON" },
            { via.hid.KeyboardKey.Oemcomma,"KEY_COMMA" },
            { via.hid.KeyboardKey.O_OemMinus,"KEY_HYPHEN_L" },
            { via.hid.KeyboardKey.Subtract,"KEY_HYPHEN_R" },
            { via.hid.KeyboardKey.Oemperiod,"KEY_PERIOD_L" },
            { via.hid.KeyboardKey.Decimal,"KEY_PERIOD_R" },
            { via.hid.KeyboardKey.O_OemLB,"KEY_BRACKET_L" },
            { via.hid.KeyboardKey.O_OemRB,"KEY_BRACKET_R" },
            { via.hid.KeyboardKey.O_OemKetosii,"KEY_CARET" },
            { via.hid.KeyboardKey.O_OemKK,"KEY_YEN_SIGN" },
            { via.hid.KeyboardKey.OEM_102,"KEY_UNDERSCORE" },
            { via.hid.KeyboardKey.O_OemSlash,"KEY_SLASH_L" },
            { via.hid.KeyboardKey.Divide,"KEY_SLASH_R" },
            { via.hid.KeyboardKey.Multiply,"KEY_ASTERISK" },
            { via.hid.KeyboardKey.Add,"KEY_PLUS_SIGN" },
            { via.hid.KeyboardKey.O_OemagueSharp,"KEY_AT_SIGN" },
            { via.hid.KeyboardKey.Escape,"KEY_ESC" },
            { via.hid.KeyboardKey.Tab,"KEY_TAB" },
            { via.hid.KeyboardKey.Space,"KEY_SPACE" },
            { via.hid.KeyboardKey.Return,"KEY_ENTER_L" },
            { via.hid.KeyboardKey.LMenu,"KEY_ALT_L" },
            { via.hid.KeyboardKey.RMenu,"KEY_ALT_R" },
            { via.hid.KeyboardKey.LControlKey,"KEY_CTRL_L" },
            { via.hid.KeyboardKey.RControlKey,"KEY_CTRL_R" },
            { via.hid.KeyboardKey.LShiftKey,"KEY_SHIFT_L" },
            { via.hid.KeyboardKey.RShiftKey,"KEY_SHIFT_R" },
            { via.hid.KeyboardKey.Back,"KEY_BS" },
            { via.hid.KeyboardKey.Home,"KEY_HOME" },
            { via.hid.KeyboardKey.End,"KEY_END" },
            { via.hid.KeyboardKey.Insert,"KEY_INS" },
            { via.hid.KeyboardKey.Delete,"KEY_DEL" },
            { via.hid.KeyboardKey.PageUp,"KEY_PAGE_U" },
            { via.hid.KeyboardKey.PageDown,"KEY_PAGE_D" },
            { via.hid.KeyboardKey.Up,"KEY_CURSOR_U" },
            { via.hid.KeyboardKey.Down,"KEY_CURSOR_D" },
            { via.hid.KeyboardKey.Left,"KEY_CURSOR_L" },
            { via.hid.KeyboardKey.Right,"KEY_CURSOR_R" },
            { via.hid.KeyboardKey.D0,"KEY_0_L" },
            { via.hid.KeyboardKey.D1,"KEY_1_L" },
            { via.hid.KeyboardKey.D2,"KEY_2_L" },
            { via.hid.KeyboardKey.D3,"KEY_3_L" },
            { via.hid.KeyboardKey.D4,"KEY_4_L" },
            { via.hid.KeyboardKey.D5,"KEY_5_L" },
            { via.hid.KeyboardKey.D6,"KEY_6_L" },
            { via.hid.KeyboardKey.D7,"KEY_7_L" },
            { via.hid.KeyboardKey.D8,"KEY_8_L" },
            { via.hid.KeyboardKey.D9,"KEY_9_L" },
            { via.hid.KeyboardKey.NumPad0,"KEY_0_R" },
            { via.hid.KeyboardKey.NumPad1,"KEY_1_R" },
            { via.hid.KeyboardKey.NumPad2,"KEY_2_R" },
            { via.hid.KeyboardKey.NumPad3,"KEY_3_R" },
            { via.hid.KeyboardKey.NumPad4,"KEY_4_R" },
            { via.hid.KeyboardKey.NumPad5,"KEY_5_R" },
            { via.hid.KeyboardKey.NumPad6,"KEY_6_R" },
            { via.hid.KeyboardKey.NumPad7,"KEY_7_R" },
            { via.hid.KeyboardKey.NumPad8,"KEY_8_R" },
            { via.hid.KeyboardKey.NumPad9,"KEY_9_R" },
            {via.hid.KeyboardKey.LButton,"MOUSE_L" },
            { via.hid.KeyboardKey.RButton,"MOUSE_R" },
            { via.hid.KeyboardKey.MButton,"MOUSE_C" },
        };

        /// <summary>
        /// Redraws each item of the scroll list every frame: the action label, both key icons from
        /// the save list, and the mark state of each slot.
        /// </summary>
        private void updateList()
        {
            foreach (via.gui.SelectItem item in _MenuElem.Items)
            {
                via.gui.Text objText_title = item.getObject("m_title") as via.gui.Text;
                via.gui.Text objText_col0 = item.getObject("list_key0/m_title") as via.gui.Text;
                via.gui.Text objText_col1 = item.getObject("list_key1/m_title") as via.gui.Text;

                via.gui.Control objCtrl_col0 = item.getObject("list_key0") as via.gui.Control;
                via.gui.Control objCtrl_col1 = item.getObject("list_key1") as via.gui.Control;

                via.gui.Panel objPanel_col0 = item.getObject("list_key0/mark") as via.gui.Panel;
                via.gui.Panel objPanel_col1 = item.getObject("list_key1/mark") as via.gui.Panel;

                if (objText_title != null)
                {
                    // ListIndex is the data row behind this visual item, so the same index selects
                    // the label definition and the bindings.
                    objText_title.MessageId = _SystemData.KeyBindDefaultList[item.ListIndex].MessageID;
                }

                if (objText_col0 != null)
                {
                    // Reads through _SystemData rather than _KeyBindSaveData; both name the same
                    // list when system data exists.
                    objText_col0.Message = getIconag(_SystemData.KeyBindSaveDataList[item.ListIndex].Primary);
                }

                if (objText_col1 != null)
                {
                    objText_col1.Message = getIconag(_SystemData.KeyBindSaveDataList[item.ListIndex].Secondary);
                }

                // Skipped during capture so the WAIT state put on the captured slot's mark is not
                // overwritten by DEFAULT on the next frame.
                if (!_isKeyReceive)
                {
                    var idx = item.ListIndex;
                    // Both marks go back to DEFAULT each frame before errors are applied, so a
                    // cleared flag returns its slot to normal.
                    objPanel_col0.PlayState = "DEFAULT";
                    objPanel_col1.PlayState = "DEFAULT";

                    if (_errorFlagsPrimary[idx])
                    {
                        objPanel_col0.PlayState = "ERROR";
                    }

                    if (_errorFlagsSecondary[idx])
                    {
                        objPanel_col1.PlayState = "ERROR";
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a mapped key's tag in ICON markup, e.g. KeyboardKey.A gives "&lt;ICON KEY_A&gt;";
        /// any unmapped key gives an empty string.
        /// </summary>
        protected string getIconag(via.hid.KeyboardKey key)
        {
            if (KeyIcontagConv.ContainsKey(key))
            {
                return "<ICON " + KeyIcontagConv[key] + ">";
            }
            return "";
        }

        /// <summary>
        ///（親クラスの関数をオーバーライド）
        /// </summary>
        protected override void onOpen()
        {
            setSegment(GUISegmentOrder.OptionDetail);

            var rGUIController = new via.gui.GUIController(this.GameObject);

            // Error flags are recomputed on every open, not only in onStart.
            checkErrorList();
            updateGuideIcon();
        }

        /// <summary>
        /// Picks the guide text by mode: capture shows KeyBindings_Desc1, normal navigation
        /// KeyBindings_Desc0, and while the reset dialog is pending the settings keep their
        /// defaults.
        /// </summary>
        private void updateGuideIcon()
        {
            var guideData = new GuideIcon.SettingData();
            if (_isKeyReceive)
            {
                guideData.GuideID = "guide0";
                guideData.Desc_MessageID = via.gui.MsgID.KeyBindings_Desc1;
            }
            else if (!_isWaitDefault)
            {
                guideData.GuideID = "guide0";
                guideData.Desc_MessageID = via.gui.MsgID.KeyBindings_Desc0;
            }
            startGuideIcon(guideData);
        }

        /// <summary>
        ///（親クラスの関数をオーバーライド）
        /// </summary>
        protected override void onOpenUpdate()
         {
            // Subtracts frame time; the value may end slightly below zero, which the <= 0 test
            // below still treats as ready.
            if (_DPadWait > 0.0f)
            {
                _DPadWait -= via.Application.ElapsedSecond;
            }

            // Requests a focus recolor through updateListKey; set when the selected row moved or
            // the column toggled.
            bool UpdateFlag = false;

            //	どこかが変わったらリストを更新する
            if (LastIndex != _MenuElem.SelectedIndex)
            {
                UpdateFlag = true;
            }

            //	キー配置中の処理
            if (_isKeyReceive)
            {
                // Polls every KeyboardKey value each frame; the first one in enum order that went
                // down this frame and has an icon tag is bound and ends capture. Keys without a
                // tag are ignored and capture goes on.
                foreach (via.hid.KeyboardKey key in Enum.GetValues(typeof(via.hid.KeyboardKey)))
                {
                    if (isTrigger(key) && KeyIcontagConv.ContainsKey(key))
                    {
                        _isKeyReceive = false;
                        _MenuElem.Interactive = true;

                        // The save data is written first, then the slot text, then clashes are
                        // rechecked with the new key.
                        setSelectedValue(key);
                        setSelectedIcon(key);

                        checkErrorList();
                        updateGuideIcon();

                        break;
                    }
                }

                //	決定ボタンでも脱出できてしまうと入力現場を押し戻せなくなるので、ESCキーに限定する
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, true) || isTrigger(via.hid.KeyboardKey.Escape))
                {
                    // This check runs even when a key was accepted above in the same frame. Escape
                    // has an icon tag, so pressing it is first bound by the loop and then replaced
                    // here with _KeyDefault, restoring the slot's previous key.
                    _isKeyReceive = false;
                    _MenuElem.Interactive = true;

                    setSelectedValue(_KeyDefault);
                    setSelectedIcon(_KeyDefault);

                    checkErrorList();
                    updateGuideIcon();
                }
            }

            //	確認ウィンドウの処理
            else if (_isWaitDefault)
            {
                // Acts only once the confirmation has closed; Select1 applies the reset, and any
                // other result just leaves this mode.
                if (_cutinHandle.MenuHandle.isClosed())
                {
                    if (_cutinHandle.Result == app.cutin.CutinHandle2Choice.ResultDef.Select1)
                    {
                        // Only the slot under the cursor is reset, to its column's default from
                        // the row definition.
                        var idx = _MenuElem.SelectedIndex;
                        var d = _SystemData.KeyBindDefaultList[idx];

                        if (CursorCol == SlotType.Primary)
                        {
                            setSelectedValue(d.DefaultPrimary);
                            setSelectedIcon(d.DefaultPrimary);
                        }
                        else
                        {
                            setSelectedValue(d.DefaultSecondary);
                            setSelectedIcon(d.DefaultSecondary);
                        }

                        checkErrorList();
                    }

                    // Clearing the flag and handle and re-enabling the list returns to normal mode
                    // on the next frame.
                    _isWaitDefault = false;
                    _MenuElem.Interactive = true;
                    _cutinHandle = null;
                    updateGuideIcon();
                }
            }

            //	通常時はここから
            else
            {
                //	カーソル左右ボタン
                if (_DPadWait <= 0.0f && (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Left, true) || SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Right, true)))
                {
                    // Toggles between the two columns while the row stays put; e.g. Primary with
                    // Left or Right pressed becomes Secondary, and further toggles wait 0.16 s.
                    UpdateFlag = true;
                    _DPadWait = _DPadKeyRepeatWait;

                    // Remembers the column being left so updateListKey unfocuses that slot.
                    LastCol = CursorCol;
                    CursorCol = (CursorCol == SlotType.Primary) ? SlotType.Secondary : SlotType.Primary;
                }

                // Rows whose definition is not Edittable ignore capture, clear and reset input,
                // and updateListKey draws them as LOCK.
                if (getSelectedEdittable())
                {
                    //	決定ボタン
                    if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, true) || isTrigger(via.hid.KeyboardKey.F) || isTrigger(via.hid.KeyboardKey.Return))
                    {
                        // Marks the captured slot WAIT; updateList leaves marks untouched while
                        // _isKeyReceive is set.
                        var col = _MenuElem.SelectedItem.getObject("list_key" + ((int)CursorCol).ToString() + "/mark") as via.gui.Panel;
                        col.PlayState = "WAIT";

                        _isKeyReceive = true;

                        // The current key is kept before the slot is cleared, so cancel can
                        // restore it.
                        _KeyDefault = getSelectedValue();

                        _MenuElem.Interactive = false;

                        // Clears the slot to None so it shows empty while waiting; the new key is
                        // read in later frames.
                        setSelectedValue();
                        setSelectedIcon();

                        updateGuideIcon();
                    }

                    // Delete unbinds the slot under the cursor and rechecks clashes, since the
                    // freed key may end another row's error.
                    if (isTrigger(via.hid.KeyboardKey.Delete))
                    {
                        setSelectedValue();
                        setSelectedIcon();

                        checkErrorList();
                    }

                    //	移動ボタン
                    if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.InventoryItemMove, true) || isTrigger(via.hid.KeyboardKey.X))
                    {
                        //	Enterデフォルトメッセージ
                        _cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Option_Title_Default_Confirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
                        // Opens the reset confirmation; its answer is handled in the
                        // _isWaitDefault branch on later frames.
                        _isWaitDefault = true;
                        _MenuElem.Interactive = false;
                        updateGuideIcon();
                    }
                }

                //	キャンセルボタン
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, true) || isTrigger(via.hid.KeyboardKey.Escape))
                {
                    // Only checked in normal mode: requests that the menu close and ends the guide
                    // icon.
                    RequestClose = true;
                    endGuideIcon();
                }
            }

            // Focus colors change only on movement, while updateList below runs every frame.
            if (UpdateFlag)
            {
                //	選択中のリストの更新
                updateListKey();
            }

            //	リスト名の更新
            updateList();
        }// end of onOpenUpdate()

        private bool isTrigger(via.hid.KeyboardKey key) { return MergeDevice.getKeyDown(key); }

        /// <summary>
        /// Returns false without system data, so Decide, Delete and reset do nothing when there are
        /// no rows.
        /// </summary>
        private bool getSelectedEdittable()
        {
            if (_SystemData == null)
                return false;

            var idx = _MenuElem.SelectedIndex;

            return _SystemData.KeyBindDefaultList[idx].Edittable;
        }

        /// <summary>
        /// Reads the key in the slot under the cursor: the selected row, column from CursorCol.
        /// </summary>
        private via.hid.KeyboardKey getSelectedValue()
        {
            var idx = _MenuElem.SelectedIndex;

            if (CursorCol == SlotType.Primary)
                return _KeyBindSaveData[idx].Primary;

            return _KeyBindSaveData[idx].Secondary;
        }

        /// <summary>
        /// Writes into the shared save list; the default None unbinds the slot.
        /// </summary>
        private void setSelectedValue(via.hid.KeyboardKey key = via.hid.KeyboardKey.None)
        {
            var idx = _MenuElem.SelectedIndex;

            if (CursorCol == SlotType.Primary)
                _KeyBindSaveData[idx].Primary = key;
            else
                _KeyBindSaveData[idx].Secondary = key;
        }

        /// <summary>
        /// Updates only the selected slot's text so the change shows at once; None clears it by
        /// setting MessageId to Guid.Empty, any other key gets its icon string.
        /// </summary>
        private void setSelectedIcon(via.hid.KeyboardKey key = via.hid.KeyboardKey.None)
        {
            var selectedText = getSelectedColText();
            if (selectedText != null)
            {
                if (key == via.hid.KeyboardKey.None)
                {
                    selectedText.MessageId = System.Guid.Empty;
                }
                else
                {
                    selectedText.Message = getIconag(key);
                }
            }
        }

        /// <summary>
        /// Finds the slot's text at list_key0/m_title or list_key1/m_title in the selected item;
        /// yields null when that object is missing or not a Text.
        /// </summary>
        private via.gui.Text getSelectedColText()
        {
            var idx = _MenuElem.SelectedIndex;
            var col = ((int)CursorCol).ToString();
            return _MenuElem.SelectedItem.getObject("list_key" + col + "/m_title") as via.gui.Text;
        }

        /// <summary>
        /// Recolors focus: the slot last drawn as focused becomes UNFOCUS, and the slot under the
        /// cursor becomes FOCUS, or LOCK when its row is not Edittable. These panels are the
        /// list_key0 and list_key1 objects, apart from the mark panels that updateList sets.
        /// </summary>
        private void updateListKey()
        {
            foreach (via.gui.SelectItem item in _MenuElem.Items)
            {

                //	カーソルの色を戻す
                if (LastIndex == item.ListIndex)
                {
                    var col = item.getObject("list_key" + ((int)LastCol).ToString()) as via.gui.Panel;
                    col.PlayState = "UNFOCUS";
                }

                //	カーソルの色を変える
                if (_MenuElem.SelectedIndex == item.ListIndex)
                {
                    //	変更できないキーは色を変える（デフォルトはロック状態にしておいた）
                    var isEdit = _SystemData.KeyBindDefaultList[_MenuElem.SelectedIndex].Edittable;

                    var col = item.getObject("list_key" + ((int)CursorCol).ToString()) as via.gui.Panel;
                    col.PlayState = isEdit ? "FOCUS" : "LOCK";
                }
            }

            // Records what was just focused so the next call can unfocus it.
            LastIndex = _MenuElem.SelectedIndex;
            LastCol = CursorCol;
        }
    }
}

namespace app
{
    /// <summary>
    /// Fixed definition of one binding row: label message, default keys for both slots, editability
    /// and a tag, all set only through the constructor.
    /// </summary>
    public class OptionKeyBindData
    {
        private System.Guid _MessageID = System.Guid.Empty;
        private KeyboardKey _DefaultPrimary = KeyboardKey.None;
        private KeyboardKey _DefaultSecondary = KeyboardKey.None;
        /// <summary>
        /// Defaults to true; false makes the row read-only in the menu.
        /// </summary>
        private bool _Edittable = true;
        private string _DefaultTag = "";

        public System.Guid MessageID { get { return _MessageID; } }
        public KeyboardKey DefaultPrimary { get { return _DefaultPrimary; } }
        public KeyboardKey DefaultSecondary { get { return _DefaultSecondary; } }
        public bool Edittable { get { return _Edittable; } }
        public string DefaultTag { get { return _DefaultTag; } }

        public OptionKeyBindData(System.Guid RMessageID, KeyboardKey RDefaultPrimary, KeyboardKey RDefaultSecondary, bool REdittable, string RDefaultTag = "")
        {
            _MessageID = RMessageID;
            _DefaultPrimary = RDefaultPrimary;
            _DefaultSecondary = RDefaultSecondary;
            _Edittable = REdittable;
            _DefaultTag = RDefaultTag;
        }
    }
}

namespace app
{
    /// <summary>
    /// The user's keys for one row. Only the private fields carry DataMemberAttribute and the
    /// properties are marked ignored, so serialization stores each key once, through its field.
    /// </summary>
    public class OptionKeyBindSaveData
    {
        /// <summary>
        /// KeyboardKey.None is the unbound value, shown as an empty slot.
        /// </summary>
        [DataMemberAttribute]
        private KeyboardKey _primary = KeyboardKey.None;

        [DataMemberAttribute]
        private KeyboardKey _secondary = KeyboardKey.None;

        [IgnoreDataMemberAttribute] public KeyboardKey Primary { get { return _primary; } set { _primary = value; } }
        [IgnoreDataMemberAttribute] public KeyboardKey Secondary { get { return _secondary; } set { _secondary = value; } }

        public OptionKeyBindSaveData(KeyboardKey RPrimary, KeyboardKey RSecondary)
        {
            _primary = RPrimary;
            _secondary = RSecondary;
        }
    }
}
