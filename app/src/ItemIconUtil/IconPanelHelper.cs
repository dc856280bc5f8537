/*
 * Helpers for item icon panels. duplicatePanel clones a source panel under a new name and attaches
 * the copy to a parent. setSizePanel picks a play state from an item slot size.
 */
using static app.Item;
using via.gui;

namespace app.ItemIconUtil
{
    internal static class IconPanelHelper
    {
        public static Panel duplicatePanel(string name,Panel srcRootControl, Control parent)
        {
            Panel dupiPanel = srcRootControl.duplicate(name) as Panel;
            // When the duplicate is not a Panel, null is returned and nothing is attached.
            if (dupiPanel != null)
            {
                parent.addChild(dupiPanel);
            }
            return dupiPanel;
        }

        public static void setSizePanel(ItemSlotSize size,  GUIElementCache<Panel> panelCache)
        {
            // A null cache or an unresolved element leaves the panel untouched.
            if (null ==panelCache)
            {
                return;
            }
            if (null==panelCache.Element)
            {
                return;
            }
            string strForPlayState = getSizeStateName(size);
            panelCache.Element.PlayState = strForPlayState;

        }

        static private string getSizeStateName(ItemSlotSize size)
        {
            switch(size)
            {
                case ItemSlotSize.Slot1:
                    return "SIZE1";
                case ItemSlotSize.Slot2:
                    return "SIZE2";
                case ItemSlotSize.Slot3:
                    return "SIZE3";
            }

            // Any other slot size logs an error and falls back to "SIZE1", so the panel still gets
            // a valid state.
            via.debug.errorLine("InventoryItemIcon:スロット数の定義でのステート名の取得に失敗しました。");
            return "SIZE1";
        }
    }
}
