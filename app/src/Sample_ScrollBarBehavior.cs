/*
 * Drives a sample GUI that holds a scroll list and a scroll grid. start looks up both controls and
 * their scroll bars through the generated Sample_ScrollBar path objects and hooks their selection
 * and scroll events. It then writes each item's ListIndex into its Text0 child. The input-check
 * methods report whether a d-pad button for a given direction is down on the merged gamepad, and
 * the input methods move the selection. The scroll handlers step a bar by hand only when that bar
 * is not set to AutoScroll.
 */
using via;
using via.gui;
using via.hid;

namespace app
{
    public class Sample_ScrollBarBehavior : Behavior
    {
        private ScrollList _scrollList;
        private ScrollBar _scrollBar;
        private ScrollGrid _scrollGrid;
        private ScrollBar _scrollBarH;
        private ScrollBar _scrollBarV;

        /// <summary>
        /// Created in start from this GameObject; all later control lookups go through it.
        /// </summary>
        private GUIController GUI;

        public override void awake()
        {
        }

        public override void start()
        {
            base.start();
            var GameObject = this.GameObject;

            GUI = new GUIController(GameObject);

            _scrollList = GUI.getObject(via.gui.asset.Sample_ScrollBar.ScrollList0);
            // Relabelling runs on every selection change, so each item's text follows its current
            // ListIndex.
            _scrollList.SelectionChanged += updateListItemsIndex;
            _scrollList.ScrollEvent += scrollList;
            _scrollBar = GUI.getObject(via.gui.asset.Sample_ScrollBar.ScrollList0.ScrollBarV);

            _scrollGrid = GUI.getObject(via.gui.asset.Sample_ScrollBar.ScrollGrid0);
            _scrollGrid.SelectionChanged += updateGridItemsIndex;
            _scrollGrid.ScrollEvent += scrollGrid;
            _scrollBarH = GUI.getObject(via.gui.asset.Sample_ScrollBar.ScrollGrid0.ScrollBarH);
            _scrollBarV = GUI.getObject(via.gui.asset.Sample_ScrollBar.ScrollGrid0.ScrollBarV);

            // Called once directly so the labels are set before any selection event fires.
            updateListItemsIndex();
            updateGridItemsIndex();
        }

        /// <summary>
        /// Example: an item whose ListIndex is 3 gets the text "3". The as cast gives null if Text0
        /// is not a Text, so every item needs a Text child named Text0.
        /// </summary>
        private void updateListItemsIndex()
        {
            SelectItem[] items = _scrollList.Items;
            Text text;

            foreach (var item in items)
            {
                text = item.getObject("Text0") as Text;
                text.Message = item.ListIndex.ToString();
            }
        }

        private void updateGridItemsIndex()
        {
            SelectItem[] items = _scrollGrid.Items;
            Text text;

            foreach (var item in items)
            {
                text = item.getObject("Text0") as Text;
                text.Message = item.ListIndex.ToString();
            }
        }

        public void inputList(ListInputDirection dir)
        {
            switch (dir)
            {
                case ListInputDirection.Prev:
                    _scrollList.prev();
                    break;
                case ListInputDirection.Next:
                    _scrollList.next();
                    break;
            }
        }

        /// <summary>
        /// Tests the Up or Down bit of the merged device's ButtonDown mask; any other direction
        /// value gives false.
        /// </summary>
        public bool inputListCheckEvent(ListInputDirection dir)
        {
            switch (dir)
            {
                case ListInputDirection.Prev:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Up) != 0;
                case ListInputDirection.Next:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Down) != 0;
            }

            return false;
        }

        /// <summary>
        /// Uses the same mask test for four directions; for example, Left checks GamePadButton.Left
        /// in ButtonDown.
        /// </summary>
        public bool inputGridCheckEvent(GridInputDirection dir)
        {
            switch (dir)
            {
                case GridInputDirection.Up:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Up) != 0;
                case GridInputDirection.Down:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Down) != 0;
                case GridInputDirection.Left:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Left) != 0;
                case GridInputDirection.Right:
                    return (GamePad.MergedDevice.ButtonDown & GamePadButton.Right) != 0;
            }

            return false;
        }

        public void scrollList(ListScrollDirection dir)
        {
            // With AutoScroll set, the handler returns without touching the bar.
            if (_scrollBar.AutoScroll)
            {
                return;
            }

            switch (dir)
            {
                case ListScrollDirection.Prev:
                    break;
                case ListScrollDirection.Next:
                    break;
            }
        }

        /// <summary>
        /// Up and Down move the selection by row, and Left and Right move it by column.
        /// </summary>
        public void inputGrid(GridInputDirection dir)
        {
            switch (dir)
            {
                case GridInputDirection.Up:
                    _scrollGrid.prevRow();
                    break;
                case GridInputDirection.Down:
                    _scrollGrid.nextRow();
                    break;
                case GridInputDirection.Right:
                    _scrollGrid.nextColumn();
                    break;
                case GridInputDirection.Left:
                    _scrollGrid.prevColumn();
                    break;
            }
        }

        /// <summary>
        /// Vertical directions act on _scrollBarV and horizontal ones on _scrollBarH. Each bar is
        /// checked for AutoScroll on its own, so one bar can be stepped by hand while the other is
        /// automatic.
        /// </summary>
        public void scrollGrid(GridScrollDirection dir)
        {
            switch (dir)
            {
                case GridScrollDirection.Up:
                    if (_scrollBarV.AutoScroll)
                    {
                        return;
                    }
                    _scrollBarV.scrollPrev();
                    break;
                case GridScrollDirection.Down:
                    if (_scrollBarV.AutoScroll)
                    {
                        return;
                    }
                    _scrollBarV.scrollNext();
                    break;
                case GridScrollDirection.Left:
                    if (_scrollBarH.AutoScroll)
                    {
                        return;
                    }
                    _scrollBarH.scrollPrev();
                    break;
                case GridScrollDirection.Right:
                    if (_scrollBarH.AutoScroll)
                    {
                        return;
                    }
                    _scrollBarH.scrollNext();
                    break;
            }
        }

    }
}
