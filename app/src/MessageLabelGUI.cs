/*
 * Drives the game's message panels: setup scans the GUI for panels named main0, main1, … and
 * interact, wraps each in an Element, and callers borrow one through a Handle. A display runs from
 * startDisp to endDisp: startDisp marks the element used and fades its panel in, and endDisp only
 * sets the panel's end play state. The element is released later in stateFinished, when the panel
 * reports that state finished. update polls the VR stereo setting and, on a change, switches every
 * element's state panel between the VR and DEFAULT play states.
 */
using System;
using System.Collections.Generic;
using app.vr;
using via;
using via.attribute;
using via.gui;

namespace app
{
    /*
     ＧＵＩ：ゲームのメッセージUIをまとめる
     */
    public class MessageLabelGUI : Behavior
    {
        // 表示状態の定義まとめたり
        public static class PlayState
        {
            public const string DISABLE = "DISABLE";
            public const string FADE_OUT = "FADE_OUT";

            /// <summary>
            /// True for FADE_OUT and DISABLE; stateFinished uses it to decide when a panel's
            /// finished state should release its element.
            /// </summary>
            public static bool isDispEndState(string playState)
            {
                if (playState == PlayState.FADE_OUT || playState == PlayState.DISABLE)
                {
                    return true;
                }

                return false;
            }
        }

        private GUIController _GuiCtrl;
        /// <summary>
        /// Filled by setupMessageElement in the order main0, main1, … and then interact; the get*UI
        /// lookups take the first match in that order.
        /// </summary>
        private List<Element> _Elements = new List<Element>();

        // 3DVrStereo モードか否か
        private bool _Is3DVrMode = false;

        // メッセージタイプ
        public enum MsgType
        {
            MultiDispSubtitle = 0, // 複数同時表示用
            Subtitle = 1, // 単発字幕
            Interact = 2,
        }

        public enum VrGuiParamIndex
        {
            Subtitle = 0,
            Interact = 1,
        }

        // GUI上の要素
        public class Element
        {
            public Panel RootPanel { get; set; }

            public Panel VrStatePanel { get; set; }

            // テキスト
            public Text TextElem { get; set; }

            // 使用中か
            public bool IsUse { get; set; }

            // 色
            public via.Color InitColor { get; set; }

            // 発声対象
            public GameObject Speaker { get; set; }

            public MsgType MessageType { get; set; }
        }

        /// <summary>
        /// Wrapper that callers hold; the public UI operations reach the element only through it,
        /// and several handles may wrap the same element.
        /// </summary>
        public class Handle
        {
            public Element Elem { get; set; }
        }

        public override void awake()
        {
            base.start(); // Behavior.start

            // The order below matters: setup creates _GuiCtrl and fills _Elements, and both
            // set3DVrMode and the c_subtitle lookup need them.
            Util.setActive(GameObject, true);
            // UIは特殊で、登録された直後に呼ばれるのでそこで処理をする
            setup();

            // 設定を初期化
            set3DVrMode(false);

            // みぎページ用はひとまずここで無効化しておく
            var sp = _GuiCtrl.tryGetObject<Panel>("c_subtitle");
            if (sp != null)
            {
                sp.Visible = false;
            }
        }

        public override void update()
        {
            base.update();
            var is3DVrMode = VrGui.is3DVrMode();
            // Only a change is pushed to the panels, so their play states are not reset every
            // frame.
            if (_Is3DVrMode != is3DVrMode)
            {
                _Is3DVrMode = is3DVrMode;
                set3DVrMode(_Is3DVrMode);
            }
        }

        public Handle getEmptyMultiSubMessageUI()
        {
            // The element is not marked used until startDisp, so two calls with no startDisp
            // between them return handles to the same element.
            var elem = _Elements.Find(e => e.MessageType == MsgType.MultiDispSubtitle && !e.IsUse);

            // 現時点で複数同時表示用で未使用状態のものがなければ作れないので
            // びっくりヒゲが侵入してきて、同時表示数が足りなくて消えないごく稀なケースがある
            // その時は nullptr を返すするしかないな
            if (elem == null)
            {
                return null;
            }

            return createHandle(elem);
        }

        public Handle getMessageUI()
        {
            // Ignores IsUse: only main0 is a Subtitle element, so every caller shares it and a new
            // startDisp replaces what is shown.
            var elem = _Elements.Find(e => e.MessageType == MsgType.Subtitle);

            // 単発字幕は未配置だったら nullptr だね
            if (elem == null)
            {
                return null;
            }

            return createHandle(elem);
        }

        public Handle getInteractMessageUI()
        {
            var elem = _Elements.Find(e => e.MessageType == MsgType.Interact);

            if (elem == null)
            {
                return null;
            }

            return createHandle(elem);
        }

        #region UI操作

        // メッセージ表示開始
        public void startDisp(Handle handle, Guid messageId, string message, GameObject speaker)
        {
            var elem = handle.Elem;
            // IsUse and Speaker stay set until stateFinished sees the panel's end state finish,
            // which clears both.
            elem.IsUse = true;
            elem.Speaker = speaker;
            startDisp(elem, messageId, message);
        }

        // メッセージ表示終了
        public void endDisp(Handle handle, string playState)
        {
            // Pass PlayState.FADE_OUT or DISABLE, because stateFinished releases the element only
            // when one of those states finishes.
            endDisp(handle.Elem, playState);
        }

        // テキスト色の設定
        public void setTextColor(Handle handle, via.Color col)
        {
            setTextColor(handle.Elem, col);
        }

        public void setVisible(Handle handle, bool flag)
        {
            setVisible(handle.Elem, flag);
        }

        #endregion

        private void setup()
        {
            // GUIぱねる状に半透明ポリゴンが表示される不具合を、別のレンダリングパスに設定することで回避する
            //  ※そもそもの原因は半透明描画がAlphaテスト描画より先に実行されるせいで、Alphaテストが意味を成さなくなってる点
            var gui = GameObject.getComponent<via.gui.GUI>();
            if (gui)
            {
                gui.Segment = 46;
            }

            _GuiCtrl = new GUIController(GameObject);

            // メッセージを表示 UI部分のセットアップ
            setupMessageElement();
        }

        private void setupMessageElement()
        {
            _Elements.Clear();
            // Scans main0, main1, … until the first missing name, so a gap ends the scan; main0
            // becomes the single Subtitle and the rest become MultiDispSubtitle. For example, if
            // main0 through main2 are present, the result is one Subtitle and two multi-display
            // elements.
            for (var i = 0;; ++i)
            {
                var rootPanel = _GuiCtrl.tryGetObject<Panel>("main" + i);
                if (rootPanel == null)
                {
                    break;
                }

                var elem = createMessageElement(rootPanel, i == 0 ? MsgType.Subtitle : MsgType.MultiDispSubtitle);
                _Elements.Add(elem);
            }

            // The optional interact panel is appended last as the only Interact element.
            var panel = _GuiCtrl.tryGetObject<Panel>("interact");
            if (panel != null)
            {
                var elem = createMessageElement(panel, MsgType.Interact);
                _Elements.Add(elem);
            }
        }

        // UIの要素を作る
        private Element createMessageElement(Panel rootPanel, MsgType msgType)
        {
            // Child names are resolved relative to rootPanel, so each panel needs its own
            // c_subtitle/m_subtitle or c_interact/m_subtitle nodes.
            var panelName = msgType == MsgType.Interact ? "c_interact" : "c_subtitle";
            var msgElemName = panelName + "/m_subtitle";

            var elem = new Element();
            elem.RootPanel = rootPanel;
            elem.VrStatePanel = _GuiCtrl.getObject<Panel>(rootPanel, panelName);
            elem.TextElem = _GuiCtrl.getObject<Text>(rootPanel, msgElemName);
            elem.IsUse = false;
            elem.RootPanel.Visible = false;
            // Every root panel reports its finished states to stateFinished, which is how elements
            // are released after endDisp.
            elem.RootPanel.StateFinished = stateFinished;
            elem.MessageType = msgType;
            if (elem.TextElem != null)
            {
                // The text's authored color is saved so that startDisp can restore it after
                // setTextColor changed it; without a text element, InitColor keeps its default.
                elem.InitColor = elem.TextElem.Color;
            }

            return elem;
        }

        private Handle createHandle(Element elem)
        {
            var handle = new Handle {Elem = elem};
            return handle;
        }

        // メッセージを表示開始
        private void startDisp(Element elem, Guid messageId, string message)
        {
            elem.RootPanel.Visible = true;
            elem.RootPanel.PlayState = "FADE_IN"; // フェードイン
            // Text visibility is forced back on, because setVisible(handle, false) may have hidden
            // it during an earlier use.
            setVisible(elem, true);

            if (elem.TextElem != null)
            {
                elem.TextElem.PageIndex = 0; // 複数ページは使わない

                elem.TextElem.Color = elem.InitColor;
                var letterAlignment = elem.TextElem.LetterAlignment;
                switch (letterAlignment)
                {
                    case LetterAlignment.CenterLeft:
                    case LetterAlignment.CenterCenter:
                    case LetterAlignment.CenterRight:
                    case LetterAlignment.Justification:
                        // Only the centered-row and justification alignments are replaced with the
                        // message system's alignment, and only if it supplies one; any other
                        // alignment is kept.
                        if (SingletonBehavior<MessageSystem>.Instance.tryGetLetterAlignment(ref letterAlignment))
                        {
                            elem.TextElem.LetterAlignment = letterAlignment;
                        }
                        break;
                }

                // A literal string takes precedence; messageId is used only when message is null.
                if (message != null)
                {
                    elem.TextElem.Message = message;
                }
                else
                {
                    elem.TextElem.MessageId = messageId; // Message/Command/MessageLabel.mrcm
                }
            }

            // In stereo VR the VrGui tracking parameter follows the message kind: Interact uses
            // index 1, and both subtitle kinds use index 0.
            if (VrManager.IsStereoModeWithInstanceCheck)
            {
                var vrGui = GameObject.getComponent<VrGui>();
                if (vrGui)
                {
                    if(elem.MessageType == MsgType.Interact)
                        vrGui.setActiveTrackingParam((int)VrGuiParamIndex.Interact);
                    else
                        vrGui.setActiveTrackingParam((int)VrGuiParamIndex.Subtitle);
                    
                }
            }
        }

        // メッセージの終了指示
        private void endDisp(Element elem, string playState)
        {
            // Only starts the closing state; nothing is released until stateFinished runs for this
            // panel.
            elem.RootPanel.PlayState = playState;
        }

        private void endedDisp(Element elem)
        {
            elem.Speaker = null;
            elem.IsUse = false;
            // Clearing IsUse and hiding the root panel makes the element available to
            // getEmptyMultiSubMessageUI again.
            elem.RootPanel.Visible = false;
        }

        // テキスト色の設定させる
        private void setTextColor(Element elem, via.Color col)
        {
            if (elem.TextElem != null)
            {
                elem.TextElem.Color = col;
            }
        }

        private void setVisible(Element elem, bool flag)
        {
            if (elem.TextElem != null)
            {
                elem.TextElem.Visible = flag;
            }
        }

        // ステートの状態ごとの画面指定
        private void stateFinished(Control control)
        {
            // エンド状態になったララ終了時に、オブジェクトをnullにしたり使用中フラグをおとそう
            if (string.IsNullOrWhiteSpace(control.PlayState))
            {
                return;
            }

            // FADE_IN and other states finish without effect. Only end states release the element
            // matched by its root panel, and panels not in _Elements are ignored.
            if (PlayState.isDispEndState(control.PlayState))
            {
                var elem = _Elements.Find(e => e.RootPanel == control);
                if (elem != null)
                {
                    endedDisp(elem);
                }
            }
        }

        private void set3DVrMode(bool is3DVrMode)
        {
            if (_Elements != null)
            {
                // Applied to each element's VrStatePanel rather than its root panel, so the root's
                // fade play state is left alone.
                var state = is3DVrMode ? "VR" : "DEFAULT";
                foreach (var element in _Elements)
                {
                    if (element != null && element.VrStatePanel != null)
                    {
                        element.VrStatePanel.PlayState = state;
                    }
                }
            }
        }
    }
}
