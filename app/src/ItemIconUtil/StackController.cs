/*
 * Updates an item's stack counter. setStack picks the MAX, MIN or DEFAULT play state for the
 * num_item panel and writes the count, and hide switches the panel to NONE. Both elements are
 * looked up under item_slot_rotation/stack relative to the given root.
 */
using via;
using via.attribute;
using via.gui;

namespace app.ItemIconUtil
{


    /**
     * スタック変更に対する見た目の調整役
     */
    class StackController
    {
        private GUIElementCache<Panel> _ItemStackPanel;
        private GUIElementCache<Text> _ItemStackNumElement;


        public StackController(GUIController guiController, Control root)
        {
            _ItemStackPanel = new GUIElementCache<Panel>("item_slot_rotation/stack/num_item", guiController, root);
            _ItemStackNumElement = new GUIElementCache<Text>("item_slot_rotation/stack/num_item/m_num", guiController, root);
        }

        /**
         * スタックを非表示にする
         */
        public void hide()
        {
            var NONE = "NONE";
            if (_ItemStackPanel.Element.PlayState != NONE)
            {
                _ItemStackPanel.Element.PlayState = NONE;
            }
        }

        /**
         * スタックの数を設定する
         */
        public void setStack(int stackNum, int maxStackNum)
        {
            string state;
            // MAX is checked first, so a max of 0 with a count of 0 shows MAX rather than MIN;
            // counts above the max or below 0 show DEFAULT.
            if (stackNum == maxStackNum)
            {
                state = "MAX";
            }
            else if (stackNum == 0)
            {
                state = "MIN";
            }
            else
            {
                state = "DEFAULT";
            }

            if (_ItemStackPanel.Element.PlayState != state)
            {
                _ItemStackPanel.Element.PlayState = state;
            }

            _ItemStackNumElement.Element.Message = stackNum.ToString();
        }
    }
}
