/*
 * Shows an operation guide GUI driven by a keyed request stack. startGuide adds a request by key
 * or overwrites it, and endGuide removes one. The entry at the end of the stack has the highest
 * priority: updateDisp applies it through setGuide and opens the menu, and endGuide requests a
 * close once the stack is empty. setGuide picks the panel state by whether a description message
 * is set and fills the guide text from the MenuManager's GuideIconSetting. A debug view lists the
 * keys and can raise a flag that onOpenUpdate uses to clear the stack and close.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using debug = via.gui.debug;
using via.hid;
using via.wwise;
using via.physics;
using via.attribute;

namespace app
{
    public class GuideIcon : MenuBase
    {
        /// <summary>
        /// Value object describing one guide request; startGuide copies it into the stack instead
        /// of storing the caller's instance.
        /// </summary>
        [Serializable]
        public class SettingData
        {
            /// <summary>
            /// 操作ガイドのID
            /// </summary>
            [MessageIdAttribute()]
            [DescriptionAttribute("操作ガイドのID")]
            public string GuideID = "";

            /// <summary>
            /// 操作ガイドのメッセージ
            /// </summary>
            [MessageIdAttribute()]
            [DescriptionAttribute("説明のメッセージのGUID")]
            public Guid Desc_MessageID = Guid.Empty;

            /// <summary>
            /// 操作ガイドの追従設定
            /// </summary>
            [DescriptionAttribute("操作ガイドの追従設定インデックス")]
            public int VrTrackParamIndex = 0;

            /// <summary>
            /// 操作ガイドのアイコンが出いているか
            /// </summary>
            public bool VrShowGuideMessage { get; set; } = false;

            /// <summary>
            /// 操作ガイド呼び出しボタンの追従設定
            /// </summary>
            [DescriptionAttribute("操作ガイド呼び出しボタンの追従設定インデックス")]
            public int CallIconVrTrackParamIndex = 0;

            public SettingData() { }
            public SettingData(string guideID) { GuideID = guideID; }
            public SettingData(string guideID, Guid descMessageID) {  GuideID = guideID; Desc_MessageID = descMessageID; }
            public SettingData(string guideID, Guid descMessageID, int vrTrackParamIndex, int callIconVrTrackParamIndex)
            {
                GuideID = guideID;
                Desc_MessageID = descMessageID;
                VrTrackParamIndex = vrTrackParamIndex;
                CallIconVrTrackParamIndex = callIconVrTrackParamIndex;
            }

            /// <summary>
            /// データ全体のコピー
            /// </summary>
            public void copyTo(SettingData dst)
            {
                // Copies all five values including the VrShowGuideMessage property; dst must not
                // be null.
                dst.GuideID = GuideID;
                dst.Desc_MessageID = Desc_MessageID;
                dst.VrTrackParamIndex = VrTrackParamIndex;
                dst.CallIconVrTrackParamIndex = CallIconVrTrackParamIndex;
                dst.VrShowGuideMessage = VrShowGuideMessage;
            }

            /// <summary>
            /// 値が同じか
            /// </summary>
            public bool compareTo(SettingData other)
            {
                if (other == null)
                {
                    return false;
                }

                // Compares the same five values that copyTo copies, so a copy always compares
                // equal to its source.
                return GuideID == other.GuideID
                    && Desc_MessageID == other.Desc_MessageID
                    && VrTrackParamIndex == other.VrTrackParamIndex
                    && CallIconVrTrackParamIndex == other.CallIconVrTrackParamIndex
                    && VrShowGuideMessage == other.VrShowGuideMessage;
            }


        }

        /// <summary>
        /// ガイド表示設定スタック
        /// </summary>
        private class SettingStackData
        {
            public string Key { get; set; }
            public SettingData Setting { get; set; }

            public SettingStackData()
            {
                Key = "";
                Setting = new SettingData();
            }
        }

        protected override bool IsDipHUDOff { get { return true; } }
        private GUIElementCache<Text> _GuideTextElement;
        private GUIElementCache<Panel> _MainStateElement;
        private GUIElementCache<Text> _DescTextElement;

        /// <summary>
        /// 操作ガイド表示リクエストのスタック
        /// </summary>
        private List<SettingStackData> _SettingStack = new List<SettingStackData>();

        /// <summary>
        /// Set by debugDispSetting and consumed by the next onOpenUpdate.
        /// </summary>
        private bool _ForceResetRequest = false;

        /// <summary>
        /// Re-sending an existing key updates its settings in place without moving it, so it keeps
        /// its priority position; a new key goes to the end and becomes the displayed one. The
        /// display is refreshed after the lock is released, even when the updated key is not on
        /// top.
        /// </summary>
        public void startGuide(string key, SettingData setting)
        {
            lock (_SettingStack)
            {
                SettingStackData find = _SettingStack.Find((e) => { return e.Key == key; });
                if (find!=null)
                {
                    setting.copyTo(find.Setting);
                }
                else
                {
                    var newSetting = new SettingStackData();
                    newSetting.Key = key;
                    setting.copyTo(newSetting.Setting);
                    _SettingStack.Add(newSetting);
                }

            }
            updateDisp();
        }


        /// <summary>
        /// Removing a key that is not on top still re-applies the top setting. An unknown key
        /// refreshes nothing, but a close is still requested when the stack is empty.
        /// </summary>
        public void endGuide(string key)
        {
            lock (_SettingStack)
            {
                //所持していたら削除
                SettingStackData find = _SettingStack.Find((e) => { return e.Key == key; });
                if (find != null)
                {
                    _SettingStack.Remove(find);
                    updateDisp();
                }

                //一つもなくなってたら閉じる
                if (_SettingStack.Count == 0)
                {
                    RequestClose = true;
                }
            }
            

        }
        
        /// <summary>
        /// Returns the stored entry at the end of the stack, not a copy, so a caller's changes
        /// affect the kept request; returns null when nothing is stacked.
        /// </summary>
        public SettingData getRootSettingData()
        {
            SettingData rootData = null;
            lock (_SettingStack)
            {
                if(_SettingStack.Count == 0)
                {
                    return null;
                }

                //一番優先度の高い設定
                rootData = _SettingStack[_SettingStack.Count - 1].Setting;

            }

            return rootData;
        }


        protected override void onStart()
        {
            // Element paths under c_guide/guide that setGuide writes to.
            _GuideTextElement = new GUIElementCache<Text>("c_guide/guide/btn/m_btn", GUIControl);
            _DescTextElement = new GUIElementCache<Text>("c_guide/guide/description/m_description", GUIControl);
            _MainStateElement = new GUIElementCache<Panel>("c_guide/guide", GUIControl);
        }
        protected override void onOpen()
        {
            setSegment(GUISegmentOrder.GuideIcon);
        }
        protected override void onClose()
        {
            
        }
        /// <summary>
        /// Drops every request at once without going through endGuide, requests a close and lowers
        /// the flag so this runs only once.
        /// </summary>
        protected override void onOpenUpdate()
        {
            //強制的に非表示にするリクエストが有った際は、リクエストスタックを空にして閉じるリクエスト
            if (_ForceResetRequest)
            {
                _SettingStack.Clear();
                RequestClose = true;

                _ForceResetRequest = false;
            }
        }

        /// <summary>
        /// デバッグ用操作ガイド設定表示
        /// </summary>
        public void debugDispSetting()
        {
            //操作ガイドを強制非表示にする
            if (IsOpen && MergeDevice.getButton(GamePadButton.L1) && MergeDevice.getButtonDown(GamePadButton.B))
            {
                // Only raises the flag; the clearing waits for onOpenUpdate.
                _ForceResetRequest = true;
            }

            // Lines are drawn 15 units apart starting at (100, 100), with keys indented by 10 and
            // listed in stack order, so the bottom key is the displayed one.
            var x = 100; var y = 100;
            var w = 15;
            var h = 15;
            float disp_y = y;
            debug.drawString("(L1押しながら×ボタンで操作ガイド強制非表示)", new Point(x, disp_y), new Size(w, w), Color.LightBlue);
            disp_y += h;
            debug.drawString("表示リクエストリスト(下の方が優先高)", new Point(x, disp_y), new Size(w, w), Color.LightBlue);
            disp_y += h;
            foreach (SettingStackData s in _SettingStack)
            {
                debug.drawString(s.Key, new Point(x + 10, disp_y), new Size(w, w), Color.LightBlue);
                disp_y += h;
            }
        }

        /// <summary>
        /// GUIの表示
        /// </summary>
        private void setGuideAndOpen(SettingData setting)
        {
            setGuide(setting);
            open();
        }
        private void setGuide(SettingData setting)
        {
            //通常ガイド表示時の表示状態にセット
            if (_MainStateElement.Element != null)
            {
                // The panel state depends only on whether a description message is set, not on its
                // content.
                bool descFlg = (setting.Desc_MessageID != Guid.Empty);
                if (descFlg)
                {
                    _MainStateElement.Element.PlayState = "ADD";
                }
                else
                {
                    _MainStateElement.Element.PlayState = "DEFAULT";
                }
            }

            // The guide text is left unchanged when GuideID is empty. An ID the settings don't
            // know, or one whose GUIDs are all empty, gives a null or empty string and shows the
            // "Not Found" text with the ID.
            if (!string.IsNullOrEmpty(setting.GuideID) && _GuideTextElement.Element != null)
            {
                string guideString = SingletonBehavior<MenuManager>.Instance.GuideIconSetting.getGuideString(setting.GuideID);
                if (!string.IsNullOrEmpty(guideString))
                {
                    _GuideTextElement.Element.Message = SingletonBehavior<MenuManager>.Instance.GuideIconSetting.getGuideString(setting.GuideID);
                }
                else
                {
                    _GuideTextElement.Element.Message = "Not Found GuideID. [" + setting.GuideID + "]";
                }
            }

            // Without a description ID the description text element keeps its previous message.
            if (setting.Desc_MessageID != Guid.Empty && _DescTextElement.Element != null)
            {
                _DescTextElement.Element.MessageId = setting.Desc_MessageID;
            }
        }

        /// <summary>
        /// Shows the last stack entry and opens the menu if needed, cancelling any pending close
        /// request; with an empty stack it changes nothing. Always returns true.
        /// </summary>
        private bool updateDisp()
        {

            //閉じるリクエストを外す
            lock(_SettingStack)
            {
                if(_SettingStack.Count>0)
                {
                    setGuide(_SettingStack[_SettingStack.Count-1].Setting);

                    if (!IsOpen)
                    {
                        open();
                    }

                    RequestClose = false;
                }


            }

            return true;
        }

    }
}
