/*
 * Switches an item button's look through named play states on the item_btn panel and sets its icon
 * frame, size panels and rotation. The constructor resolves item_btn under the given parent and
 * the other elements under item_btn, stops the icon's playback and starts in the disabled state.
 * setEnable only moves between DEFAULT and DISABLE, so it does not override other states such as
 * focus or hold.
 */
using via;
using via.attribute;
using via.gui;

namespace app.ItemIconUtil
{
    /**
     * アイテムのアイコン表示切り替え担当
     */
    class ItemIconController
    {
        /// <summary>
        /// Each value maps to a play-state string in toStateString; Default and any unlisted value
        /// give DEFAULT.
        /// </summary>
        public enum State
        {
            Default = 0
            , Combine
            , Improper
            , Hold
            , Focus
            , UnFocus
            , Disable
            , DisableFocus
            , DisableUnFocus
        };


        private GUIElementCache<Panel> _ItemBtnElement;
        private GUIElementCache<Panel> _ItemGlow;
        private GUIElementCache<Panel> _ItemBgSize;
        private GUIElementCache<Panel> _ItemIconElement;


        public ItemIconController(GUIController guiController, Control parent)
        {
            _ItemBtnElement = new GUIElementCache<Panel>("item_btn", guiController, parent);
            // These lookups use item_btn as parent, so item_btn must be resolved first.
            _ItemGlow = new GUIElementCache<Panel>("item_glow_size", guiController, _ItemBtnElement.Element);
            _ItemBgSize = new GUIElementCache<Panel>("item_bg_size", guiController, _ItemBtnElement.Element);
            _ItemIconElement = new GUIElementCache<Panel>("c_item", guiController, _ItemBtnElement.Element);
            if (_ItemIconElement.Element)
            {
                _ItemIconElement.Element.Play = false;
            }

            setState(State.Disable);
        }

        /**
         * 使用可能にする
         */
        public void setEnable(bool isEnable)
        {
            // Example: enabling while in FOCUS does nothing, since the switch happens only from
            // DISABLE; disabling likewise only leaves DEFAULT.
            if (isEnable)
            {
                setState(State.Default, State.Disable);
                return;
            }

            setState(State.Disable, State.Default);
        }

        public bool checkState(State state)
        {
            // Compares against the current play state and requires item_btn to exist.
            return _ItemBtnElement.Element.PlayState == toStateString(state);
        }

        /**
         * ボタンの表示状態を変更する
         */
        public void setState(State state)
        {
            var stateString = toStateString(state);
            // Assigns only when the value differs, so repeating the same state does not write
            // PlayState again.
            if (_ItemBtnElement.Element.PlayState != stateString)
            {
                _ItemBtnElement.Element.PlayState = stateString;
            }
        }

        /**
         * アイテムアイコンフレームを変更する
         */
        public void setItemIcon(int frame)
        {
            // Returns without effect when c_item is missing. Playback is stopped so the chosen
            // frame stays shown.
            if (_ItemIconElement == null || _ItemIconElement.Element == null)
            {
                return;
            }
            _ItemIconElement.Element.Play = false;
            _ItemIconElement.Element.PlayFrame = frame;
        }

        /**
         * ボタンサイズ変更
         */
        public void setSize(Item.ItemSlotSize size)
        {
            IconPanelHelper.setSizePanel(size, _ItemGlow);
            IconPanelHelper.setSizePanel(size, _ItemBgSize);
        }

        /**
         * ボタンの回転を変更する
         */
        public void setRotation(vec3 rotation)
        {
            _ItemBtnElement.Element.Rotation = rotation;
        }



        private string toStateString(State state)
        {

            switch (state)
            {
                case State.Combine: return "SELECT_COMBINE";
                case State.Improper: return "IMPROPER";
                case State.Hold: return "HOLD";
                case State.Focus: return "FOCUS";
                case State.UnFocus: return "UNFOCUS";
                case State.Disable: return "DISABLE";
                case State.DisableFocus: return "DISABLE_FOCUS";
                case State.DisableUnFocus: return "DISABLE_UNFOCUS";
                case State.Default: return "DEFAULT";
                default: return "DEFAULT";
            }
        }
        /// <summary>
        /// Conditional switch used by setEnable: changes to state only when the current play state
        /// is compareState.
        /// </summary>
        private void setState(State state, State compareState)
        {
            if (_ItemBtnElement.Element.PlayState == toStateString(compareState))
            {
                setState(state);
            }
        }
    }
}
