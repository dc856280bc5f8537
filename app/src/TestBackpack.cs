/*
 * Runs a grid backpack menu of 4 by 3 cells in which items spanning one to three cells can be
 * selected, picked up, moved with the d-pad, and then dropped or cancelled. start builds one
 * background panel per cell and one cloned panel per non-None entry of ItemTable. update then
 * drives a two-state menu each frame and lets placed items glide toward their slots. Backpack
 * keeps a cell-to-item Table plus an Items list, and Item derives its orientation from its row and
 * keeps offsets from its anchor cell to its footprint's top-left. While an item is held, the other
 * items are snapshotted; each cursor step restores that snapshot and re-solves the layout in
 * autoMoveItems, which can swap the item under the cursor into the held item's old cells and push
 * the rest to the nearest free slots.
 */
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using static via.collision;
using via.gui;
using via.hid;
using via.motion;
using via.render;
using System;
using debug = via.debug;

namespace app
{
    /// <summary>
    /// Behavior component holding the live Backpack, the menu state and, while an item is held, the
    /// snapshot fields declared at the end of the class.
    /// </summary>
    public class TestBackpack : Behavior
    {
        /// <summary>
        /// The grid is ItemNumX columns by ItemNumY rows, numbered row-major from the top-left, so
        /// slot 6 is column 2 of row 1; row 0 is the shortcut row.
        /// </summary>
        public const int ItemNumX = 4;
        public const int ItemNumY = 3;
        public const int ItemMax = ItemNumX * ItemNumY;
        /// <summary>
        /// Visible cell size inside each ItemMarginX by ItemMarginY pitch; getIndex(vec3) treats
        /// the remaining 20 units of each pitch as a gap between cells.
        /// </summary>
        public const float ItemWidth = 100f;
        public const float ItemHeight = 100f;
        /// <summary>
        /// Distance between neighbouring slot origins; getItemPos multiplies cell coordinates by
        /// it, and the size panel is shifted by whole multiples of it.
        /// </summary>
        public const float ItemMarginX = 120.0f;
        public const float ItemMarginY = 120.0f;
        public const float MoveStartTime = 30;
        /// <summary>
        /// Fraction of the remaining distance that Item.update covers per frame, e.g. a panel 100
        /// units from its slot moves 10, then 9, then 8.1.
        /// </summary>
        public const float MoveRatio = 0.1f;
        /// <summary>
        /// Read only by isChangeItem when autoMoveItems handles a blocked move: Type1 always swaps
        /// with the item under the held item's anchor, Type2 never swaps and only pushes, and Type3
        /// swaps only when the held item is vertical and was picked up in the top row.
        /// </summary>
        [Description("1=移動前と移動後のアイテムを入れ替え、2=移動前と移動後のアイテムを入れ替えずに、押し出しのみ、3=最上段のみアイテム入れ替え")]
        public ItemSortType SortType = ItemSortType.Type1;
        /// <summary>
        /// Passed to findNearestAddSlot for items pushed aside in autoMoveItems; when true,
        /// canAddItem refuses any slot whose footprint touches row 0, so pushed items never land in
        /// the shortcut row.
        /// </summary>
        [Description("ショートカットの行をアイテムソート時に対象外にする")]
        public bool IsExculudeShorCutSlot = true;
        #region インベントリ設定
        /// <summary>
        /// Static description of one item kind: display name, number of cells it spans, and the
        /// animation frame shown inside its size panel.
        /// </summary>
        public class ItemIconSetting
        {
            public string Name;
            public int Size;
            public int Icon;
            public ItemIconSetting(string name, int size, int icon)
            {
                Name = name;
                Size = size;
                Icon = icon;
            }
        }
        /// <summary>
        /// Indexed by (int)ItemIconType, so the entries must stay in enum order; the None entry has
        /// size 0 and is skipped by initializeBackpack, since the Item constructor indexes
        /// SizeStateNames with Size - 1.
        /// </summary>
        private List<ItemIconSetting> _ItemIconSettings = new List<ItemIconSetting>() {
            new ItemIconSetting( "None",          0, 0),
            new ItemIconSetting( "ハンドガン",      1, 0),
            new ItemIconSetting( "手りゅう弾",      1, 1),
            new ItemIconSetting( "弾",           1, 2),
            new ItemIconSetting( "ビデオテープ",     1, 3),
            new ItemIconSetting( "鍵",           1, 4),
            new ItemIconSetting( "手斧",          2, 0),
            new ItemIconSetting( "ショットガン",     3, 0),
        };
        /// <summary>
        /// Values are positions in _ItemIconSettings; None is 0 and marks an empty entry in
        /// ItemTable.
        /// </summary>
        public enum ItemIconType
        {
            None = 0,
            S1_Handgun,
            S1_Bomb,
            S1_Bullet,
            S1_VideoTape,
            S1_Key,
            S2_Handaxe,
            S3_Shotgun,
        }
        /// <summary>
        /// Initial layout with one entry per slot in row-major order; each entry is placed with its
        /// anchor at that slot, so the cells a multi-cell item spills into must be None. For
        /// example, the three-cell item at slot 0 stands vertically over slots 0, 4 and 8.
        /// </summary>
        public ItemIconType[] ItemTable = {
             ItemIconType.S3_Shotgun,  ItemIconType.S1_Handgun,   ItemIconType.S1_Bomb,      ItemIconType.S2_Handaxe,
             ItemIconType.None,        ItemIconType.S1_Key,     ItemIconType.None,        ItemIconType.None,
             ItemIconType.None,        ItemIconType.S1_Bullet,  ItemIconType.S1_VideoTape, ItemIconType.None,
        };
        // 画面の左上0-(ItemMax-1)
        public static via.vec3 getItemPos(int index)
        {
            // Top-left position of a slot, e.g. slot 6 is column 2, row 1, giving (240, 120, 0).
            return getItemPos(getX(index), getY(index));
        }

        public static vec3 getItemPos(int x, int y)
        {
            return new vec3(x * ItemMarginX, y * ItemMarginY, 0);
        }

        /// <summary>
        /// Hit-tests a position against the grid: the integer quotient picks the cell and the
        /// remainder must fall inside the visible cell. For example, (250, 130) gives column 2, row
        /// 1, slot 6, while x = 110 lands in the gap after column 0 and yields -1.
        /// </summary>
        public static int getIndex(vec3 pos)
        {
            int px = (int)(pos.x / ItemMarginX);
            float rx = (pos.x % ItemMarginX);
            int py = (int)(pos.y / ItemMarginY);
            float ry = (pos.y % ItemMarginY);
            if(px >= ItemNumX || rx > ItemWidth || py >= ItemNumY || ry > ItemHeight)
            {
                return -1;
            }
            return getIndex(px, py);
        }

        /// <summary>
        /// Returns -1 for a position in a gap, because C# keeps the sign of the dividend in -1 %
        /// ItemNumX.
        /// </summary>
        public static int getX(vec3 pos)
        {
            return getX(getIndex(pos));
        }

        public static int getY(vec3 pos)
        {
            return getY(getIndex(pos));
        }
        /// <summary>
        /// Column of a row-major slot index, 0 to ItemNumX - 1 for valid indexes.
        /// </summary>
        public static int getX(int index)
        {
            return index % ItemNumX;
        }
        /// <summary>
        /// Row of a slot index by integer division by the column count, so slots 4 to 7 are row 1.
        /// </summary>
        public static int getY(int index)
        {
            return index / ItemNumX;
        }

        public static void getXY(int index, out int x, out int y)
        {
            x = getX(index);
            y = getY(index);
        }
        /// <summary>
        /// Inverse of getX and getY, with no range check; an out-of-range column spills into the
        /// next row, e.g. (4, 0) gives slot 4, which is column 0 of row 1.
        /// </summary>
        public static int getIndex(int x, int y)
        {
            return x + (y * ItemNumX);
        }

        #region 補助機能 アイテム移動
        /// <summary>
        /// Snapshot of an item's anchor slot and offsets. It restores the held item on cancel, puts
        /// every other item back in cancelMove, and supplies the held item's old cells in
        /// findChangeItemIndex.
        /// </summary>
        private class ItemBackupData
        {
            public int Index = 0;
            public int OffsetX = 0;
            public int OffsetY = 0;
            public ItemBackupData() { }
            public ItemBackupData(Item item)
            {
                Index = item.Index;
                OffsetX = item.OffsetX;
                OffsetY = item.OffsetY;
            }

            /// <summary>
            /// Writes the saved values back through the raw setIndex overload, so the offsets come
            /// back as saved instead of being recomputed from the slot.
            /// </summary>
            public void apply2Item(Item item)
            {
                item.setIndex(Index, OffsetX, OffsetY);
            }
        }
        /// <summary>
        /// Scores how far dstIndex is from srcIndex for findNearestAddSlot, which keeps the lowest
        /// score; the column distance is squared and the row distance counted twice, e.g. slot 0
        /// (0,0) to slot 6 (2,1) gives 2*2 + 1 + 1 = 6.
        /// </summary>
        public static int calcIndexMoveDist(int srcIndex, int dstIndex)
        {
            int srcX;
            int srcY;
            getXY(srcIndex, out srcX, out srcY);

            int dstX;
            int dstY;
            getXY(dstIndex, out dstX, out dstY);

            int distX = math.abs(dstX - srcX);
            int distY = math.abs(dstY - srcY);

            return distX * distX + distY + distY;
        }
        #endregion

        #endregion

        #region 入力
        /// <summary>
        /// True when any bit of button is set in the merged pad device's ButtonDown mask;
        /// checkButton does the same with the Button mask.
        /// </summary>
        private bool checkButtonDown(GamePadButton button)
        {
            return ((uint)GamePad.MergedDevice.ButtonDown & (uint)button) != 0;
        }
        private bool checkButton(GamePadButton button)
        {
            return ((uint)GamePad.MergedDevice.Button & (uint)button) != 0;
        }
        #endregion

        #region 情報
        // ショートカットかどうか
        public static bool isShortcutIndex(int index)
        {
            // Row 0, slots 0 to ItemNumX - 1; Item.Direction uses the same division to make items
            // anchored here vertical.
            return (index / ItemNumX == 0);
        }
        #endregion

        #region メニュー
        /// <summary>
        /// ItemSelect moves the selection over slots; ItemMove moves the held item and keeps it out
        /// of the backpack until it is dropped or the move is cancelled.
        /// </summary>
        private enum MenuState
        {
            ItemSelect, // アイテム選択
            ItemMove,   // アイテム移動
        }
        #endregion
        #region メソッド
        /// <summary>
        /// Gets the main panel and the hidden item template from the GUI, builds backgrounds and
        /// items, then starts in selection mode.
        /// </summary>
        public override void start()
        {
            GUI = new GUIController(GameObject);
            _mainPanel = GUI.getObject<Panel>("main");
            _originalItemPanel = GUI.getObject<Panel>("main/Item");
            _originalItemPanel.Visible = false;

            // Backgrounds must exist before initializeBackpack sets SelectedIndex, because
            // setCursorIndex skips null entries and slot 0 would otherwise stay unhighlighted.
            createBackgroundItems();
            initializeBackpack();

            _state = MenuState.ItemSelect;
        }

        /// <summary>
        /// Wrapper around this GameObject's GUI, used during start to find panels by path.
        /// </summary>
        private GUIController GUI;

        /// <summary>
        /// Reuses the authored BackgroundItem0 for slot 0 and clones it for the other slots,
        /// storing each in Backpack.Backgrounds at its slot; only clones are repositioned, so slot
        /// 0 keeps its authored position.
        /// </summary>
        private void createBackgroundItems()
        {
            var backgroundItem = GUI.getObject<SelectItem>("main/BackgroundItem0");
            _backpack.Backgrounds[0] = backgroundItem;
            int index = 1;
            for(int y = 0; y < ItemNumY; ++y)
            {
                for(int x = 0; x < ItemNumX; ++x)
                {
                    // Skipping (0,0) keeps index equal to getIndex(x, y) for every clone, since
                    // index starts at 1 and rises in the same row-major order.
                    if(0 < x || 0 < y)
                    {
                        SelectItem item = backgroundItem.duplicate("BackgroundItem" + index) as SelectItem;
                        item.Position = getItemPos(index);
                        _mainPanel.addChild(item);
                        _backpack.Backgrounds[index] = item;
                        ++index;
                    }
                }
            }
        }

        /// <summary>
        /// Creates one panel and Item per non-None ItemTable entry by cloning the hidden template,
        /// places it at its entry's slot, and adds it to the backpack.
        /// </summary>
        private void initializeBackpack()
        {
            int i = 0;
            // y runs over slot indexes 0 to ItemMax - 1, not rows.
            for(int y = 0; y < ItemMax; ++y)
            {
                ItemIconType itemType = ItemTable[y];
                if(itemType != ItemIconType.None)
                {
                    ItemIconSetting setting = _ItemIconSettings[(int)itemType];
                    Panel panel = _originalItemPanel.duplicate("item" + i) as Panel;
                    panel.Visible = true;
                    Text text = panel.getObject("Text") as Text;
                    // The label shows the creation count i, not the slot, so the first item
                    // created shows 0 and the next 1 wherever they sit.
                    text.Message = "" + i;
                    _mainPanel.addChild(panel);
                    Item item = new Item(panel, setting);
                    // The Index setter derives direction and offsets from the slot before addItem
                    // reads them to fill the Table.
                    item.Index = y;
                    item.State = ItemState.Default;
                    // Setting Position directly starts the panel at its slot, so Item.update has
                    // nothing to animate on the first frame.
                    item.Position = getItemPos(y);
                    _backpack.addItem(item);

                    ++i;
                }
            }

            // Marks the item at slot 0, if any, as selected and highlights background 0.
            _backpack.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the current menu state, then eases every item in the backpack's Items list toward
        /// its slot; the held item is not in Items, so only its direct Position writes move it. L1
        /// dumps the layout to the log.
        /// </summary>
        public override void update()
        {
            switch(_state)
            {
                case MenuState.ItemSelect: updateItemSelect(); break;
                case MenuState.ItemMove:   updateItemMove();   break;
            }
            _backpack.update();

            if(checkButtonDown(GamePadButton.L1))
            {
                _backpack.trace();
            }
        }

        /// <summary>
        /// Moves the selection one cell per frame and, on A over an occupied cell, picks that item
        /// up and snapshots the rest for ItemMove.
        /// </summary>
        private void updateItemSelect()
        {
            int srcSelectIndex = _backpack.SelectedIndex;
            int x = getX(srcSelectIndex);
            int y = getY(srcSelectIndex);
            // The else-if chain takes a single direction per frame in the order left, right, up,
            // down. Steps past an edge are dropped, so the index stays within 0 to ItemMax - 1.
            if(checkButtonDown(GamePadButton.Left))
            {
                if(0 < x)
                {
                    --x;
                }
            }
            else if(checkButtonDown(GamePadButton.Right))
            {
                if(x < ItemNumX - 1)
                {
                    ++x;
                }
            }
            else if(checkButtonDown(GamePadButton.Up))
            {
                if(0 < y)
                {
                    --y;
                }
            }
            else if(checkButtonDown(GamePadButton.Down))
            {
                if(y < ItemNumY - 1)
                {
                    ++y;
                }
            }

            int selectIndex = getIndex(x, y);
            // A is read only on frames when the selection did not move.
            if(srcSelectIndex != selectIndex)
            {
                _backpack.SelectedIndex = selectIndex;
            }
            else
            {
                if(checkButtonDown(GamePadButton.A))
                {
                    Item selectedItem = _backpack.SelectedItem;
                    debug.infoLine("Decide: " + selectIndex);
                    if(selectedItem != null)
                    {
                        // Removing the item first clears all of its cells, so the snapshot taken
                        // below describes the backpack without it.
                        _backpack.removeItem(selectedItem);
                        _tempSelectedItemParam = new ItemBackupData(selectedItem);

                        // The anchor moves to the pressed cell while the footprint is kept where
                        // possible. A vertical item pressed below row 0 is instead re-laid
                        // horizontally in that row, e.g. the three-cell item over 0, 4, 8 pressed
                        // at 4 becomes 4, 5, 6.
                        selectedItem.setIndexKeepSlot(_backpack.SelectedIndex);
                        selectedItem.Position = getItemPos(selectIndex);
                        selectedItem.State = ItemState.Hold;
                        _moveItem = selectedItem;
                        // Copy of the backpack without the held item; it shares the Item objects,
                        // so only its Table and Items list are independent, and item positions are
                        // saved separately in _tempItemParam.
                        _tempBackpack = new Backpack(_backpack);
                        // One backup per item, in the same order as _backpack.Items, so cancelMove
                        // can pair them by position.
                        _tempItemParam = new ItemBackupData[_backpack.Items.Count];
                        for(int i = 0; i < _backpack.Items.Count; ++i)
                        {
                            _tempItemParam[i] = new ItemBackupData(_backpack.Items[i]);
                        }
                        // Equals selectIndex after setIndexKeepSlot; it decides Type3 swaps and
                        // where the selection returns on cancel.
                        _tempSelectedIndex = _moveItem.Index;
                        _state = MenuState.ItemMove;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the held item one cell per key press and re-solves the other items on each step; A
        /// drops it when the live table has room, and B restores the state from before the pick.
        /// </summary>
        private void updateItemMove()
        {
            if(_moveItem == null)
            {
                return;
            }
            int srcSelectIndex = _moveItem.Index;
            int x = getX(srcSelectIndex);
            int y = getY(srcSelectIndex);
            if(checkButtonDown(GamePadButton.Left))
            {
                if(0 < x)
                {
                    --x;
                }
            }
            else if(checkButtonDown(GamePadButton.Right))
            {
                if(x < ItemNumX - 1)
                {
                    ++x;
                }
            }
            else if(checkButtonDown(GamePadButton.Up))
            {
                if(0 < y)
                {
                    --y;
                }
            }
            else if(checkButtonDown(GamePadButton.Down))
            {
                if(y < ItemNumY - 1)
                {
                    ++y;
                }
            }
            int selectIndex = getIndex(x, y);
            // The held panel snaps to its new anchor cell, and the background cursor follows
            // without changing SelectedIndex. IsCanMove from autoMoveItems switches the panel to
            // the IMPROPER animation when no layout fits.
            if(srcSelectIndex != selectIndex)
            {
                _backpack.CursorIndex = selectIndex;
                _moveItem.moveIndex(selectIndex);
                _moveItem.Position = getItemPos(selectIndex);
                _moveItem.IsCanMove = autoMoveItems(srcSelectIndex);
                debug.infoLine("Move : " + srcSelectIndex);
            }
            // Unlike selection mode, A is also checked on a frame with movement. addItem fails
            // while the held item overlaps anything in _backpack.Table, which holds the snapshot
            // layout after a failed autoMoveItems, so the item stays held.
            if(checkButtonDown(GamePadButton.A))
            {
                // 移動適用
                if(_backpack.addItem(_moveItem))
                {
                    debug.infoLine("put item : " + _moveItem.Panel.Name + " -> " + srcSelectIndex);
                    _moveItem.State = ItemState.Select;
                    _moveItem.IsCanMove = true;
                    _moveItem = null;
                    _backpack.SelectedIndex = srcSelectIndex;
                    _state = MenuState.ItemSelect;
                }
            }
            else if(checkButtonDown(GamePadButton.B))
            {
                // 移動キャンセル
                cancelMove();
                // cancelMove has put every other item and the live Table back to the snapshot, so
                // the held item's saved cells are free again and addItem re-inserts it there.
                _moveItem.State = ItemState.Select;
                _moveItem.IsCanMove = true;
                _tempSelectedItemParam.apply2Item(_moveItem);
                _backpack.addItem(_moveItem);
                // Returns the selection to the cell where A picked the item up.
                _backpack.SelectedIndex = _tempSelectedIndex;
                _moveItem = null;
                _state = MenuState.ItemSelect;
            }
        }
        #endregion

        #region アイテム移動
        /// <summary>
        /// Re-solves the layout after the held item moved. If the snapshot has room at its new
        /// footprint, it only restores the snapshot and succeeds. Otherwise it builds a trial table
        /// in work from the snapshot and places the held item there, optionally swapping the item
        /// under its anchor into the held item's old cells. Every other displaced item then moves
        /// to its nearest free slot, largest first. On success, work's Table minus the held item
        /// becomes the live Table; on failure, item indexes are rolled back and false is returned.
        /// </summary>
        private bool autoMoveItems(int oldIndex)
        {
            if(_moveItem == null)
            {
                return false;
            }
            // A free footprint needs no pushing; cancelMove still runs to undo pushes made at the
            // previous cursor position.
            if(_tempBackpack.canAddItem(_moveItem, false))
            {
                cancelMove();
                return true;
            }
            else
            {
                cancelMove();
                debug.infoLine("autoMoveItems");

                // Anchor slots of every item in Items order, so each failure path can undo the
                // Index changes made below; work shares these Item objects with both backpacks.
                int[] itemIndexes = new int[_tempBackpack.Items.Count];
                for(int i = 0; i < itemIndexes.Length; ++i)
                {
                    itemIndexes[i] = _tempBackpack.Items[i].Index;
                }
                Backpack work = new Backpack(_tempBackpack);
                Item changeItem = null;
                int changeItemLastIndex = -1;
                // The held item is in the top row now and was also picked up there; only this case
                // lets Type3 swap.
                bool isMoveItemBelongShortCut = _moveItem.isBelongShortCut() && isShortcutIndex(_tempSelectedIndex);
                if(isChangeItem(SortType, isMoveItemBelongShortCut))
                {
                    // The occupant of the held item's anchor cell is the swap candidate, e.g. with
                    // Type1 a one-cell item moved from slot 1 onto another at slot 2 sends that
                    // item to slot 1.
                    changeItem = work.Table[_moveItem.Index];
                    if(changeItem != null)
                    {
                        // A top-row item must not be swapped down into a lower row, so the move is
                        // refused when the held item came from below the shortcut row.
                        if(changeItem.isBelongShortCut()
                            && !isShortcutIndex(_tempSelectedItemParam.Index))
                        {
                            for(int i = 0; i < _tempBackpack.Items.Count; ++i)
                            {
                                _tempBackpack.Items[i].Index = itemIndexes[i];
                            }
                            debug.infoLine("autoMoveItems itemChange failed.");
                            return false;
                        }
                    }
                }

                // Every item under the held item's new cells is lifted out of work so the held
                // item can be placed.
                var overlapItems = work.getOverlappedItems(_moveItem);
                foreach(Item item in overlapItems)
                {
                    work.removeItem(item);
                }

                work.addItem(_moveItem);

                // The swap candidate is taken off the push list because it gets a cell in the held
                // item's old footprint instead of the nearest free slot.
                if(changeItem != null)
                {
                    overlapItems.Remove(changeItem);
                    work.removeItem(changeItem);
                    // If none of the old cells takes it, the whole move fails rather than falling
                    // back to pushing.
                    changeItemLastIndex = findChangeItemIndex(work, _moveItem, changeItem, _tempSelectedItemParam);
                    if(changeItemLastIndex != -1)
                    {
                        changeItem.Index = changeItemLastIndex;
                    }
                    else
                    {
                        for(int i = 0; i < _tempBackpack.Items.Count; ++i)
                        {
                            _tempBackpack.Items[i].Index = itemIndexes[i];
                        }
                        debug.infoLine("autoMoveItems itemChange failed.");
                        return false;
                    }
                    // Items under the swap candidate's new cells that were not already lifted join
                    // the push list.
                    var overlapItems2 = work.getOverlappedItems(changeItem);
                    overlapItems2.ForEach(e =>
                    {
                        if(!overlapItems.Contains(e))
                        {
                            overlapItems.Add(e);
                            work.removeItem(e);
                        }
                    });
                    work.addItem(changeItem);
                }
                // The final sort decides the order, so larger items are placed first, while the
                // most free slots remain.
                overlapItems.Sort((a, b) => b.Index - a.Index);
                overlapItems.Sort((a, b) => b.Size - a.Size);
                // Resets every snapshot item, including the swap candidate, to its saved index and
                // offsets. Each pushed item is therefore searched from its original slot, and the
                // swap candidate's new slot has to be set again; work keeps its cells unchanged.
                cancelMove();
                if(changeItem != null && changeItemLastIndex != -1)
                {
                    changeItem.Index = changeItemLastIndex;
                }
                foreach(Item overlapItem in overlapItems)
                {
                    bool error = true;
                    // Searches work, which already holds the held item, the swap candidate and
                    // earlier pushed items, so pushed items don't overlap each other.
                    int searchIndex = work.findNearestAddSlot(overlapItem, IsExculudeShorCutSlot);
                    if(searchIndex != -1)
                    {
                        overlapItem.Index = searchIndex;
                        error = !work.addItem(overlapItem);
                    }
                    else
                    {
                        error = true;
                    }
                    // One item without a slot fails the whole move: indexes go back to
                    // itemIndexes, and _backpack.Table already holds the snapshot from cancelMove.
                    if(error)
                    {
                        for(int i = 0; i < _tempBackpack.Items.Count; ++i)
                        {
                            _tempBackpack.Items[i].Index = itemIndexes[i];
                        }
                        debug.infoLine("autoMoveItems failed.");
                        return false;
                    }
                }
                // The held item stays out of the live table until A drops it, so it is removed
                // before work's cells are copied. _backpack.Items keeps its list, while the shared
                // items keep their new indexes and glide there in Item.update.
                work.removeItem(_moveItem);
                Array.Copy(work.Table, _backpack.Table, ItemMax);
                return true;
            }
        }

        /// <summary>
        /// Maps SortType to whether a blocked move swaps; isShortcutEachOther matters only for
        /// Type3, and unknown values don't swap.
        /// </summary>
        private bool isChangeItem(ItemSortType sortType, bool isShortcutEachOther)
        {
            switch(sortType)
            {
                case ItemSortType.Type1:
                {
                    return true;
                }
                case ItemSortType.Type2:
                {
                    return false;
                }
                case ItemSortType.Type3:
                {
                    return isShortcutEachOther;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Finds a cell in the held item's pre-pick footprint for the swap candidate. The held item
        /// is briefly put back at its saved slot only to list those cells, then returned to its
        /// current placement. Each cell is tried as the candidate's anchor through the Index
        /// setter, which re-derives direction and offsets for that row. The first cell where
        /// backpack has room and the overlap list lacks the held item wins; -1 means none did.
        /// </summary>
        private int findChangeItemIndex(Backpack backpack, Item moveItem, Item changeItem, ItemBackupData moveItemBeforeData)
        {
            ItemBackupData moveItemAfterData = new ItemBackupData(moveItem);

            // 移動用アイテムを移動前の位置に戻す
            moveItemBeforeData.apply2Item(moveItem);

            // 移動用アイテムが存在するインデックス 0-3 左から1つずつ
            List<int> indexes = moveItem.getUseIndexes();
            int result = -1;
            foreach(int index in indexes)
            {
                changeItem.Index = index;
                if(backpack.canAddItem(changeItem, false))
                {
                    var overlapItems = backpack.getOverlappedItems(changeItem);
                    if(!overlapItems.Contains(_moveItem))
                    {
                        result = index;
                        break;
                    }
                }
            }

            // 移動用アイテムの位置を戻す
            moveItemAfterData.apply2Item(moveItem);
            return result;
        }

        /// <summary>
        /// Puts every item back to the position saved at pick-up and copies the snapshot Table into
        /// the live one; it relies on _tempBackpack and _tempItemParam set by a pick in
        /// updateItemSelect.
        /// </summary>
        private void cancelMove()
        {
            for(int i = 0; i < _tempBackpack.Items.Count; ++i)
            {
                _tempItemParam[i].apply2Item(_backpack.Items[i]);
            }
            Array.Copy(_tempBackpack.Table, _backpack.Table, ItemMax);
        }

        /// <summary>
        /// Selected through the SortType field and read in isChangeItem.
        /// </summary>
        public enum ItemSortType
        {
            Type1,
            Type2,
            Type3,
        };
        #endregion

        #region バックパック

        /// <summary>
        /// Derived from the anchor row by Item.Direction: Vertical in row 0, Horizontal below.
        /// </summary>
        public enum ItemDirection
        {
            Vertical,
            Horizontal,
        }

        /// <summary>
        /// One placed or held item: its GUI panel, its size in cells, an anchor Index, and offsets
        /// from that anchor to the footprint's top-left cell. The outer panel sits at the anchor
        /// cell, while the inner size panel is shifted back by the offsets and rotated by
        /// direction.
        /// </summary>
        public class Item
        {
            public Panel Panel { get; private set; }
            public int Size { get; private set; }
            private int _index = 0;
            public via.vec3 Position
            {
                get
                {
                    return Panel.Position;
                }
                set
                {
                    Panel.Position = value;
                }
            }
            /// <summary>
            /// An anchor in row 0 means vertical and any lower row horizontal, so moving an item
            /// between rows can turn it.
            /// </summary>
            public ItemDirection Direction
            {
                get
                {
                    if((Index / ItemNumX) != 0)
                    {
                        return ItemDirection.Horizontal;
                    }
                    return ItemDirection.Vertical;
                }
            }
            /// <summary>
            /// Width in cells: Size when horizontal, otherwise 1; SizeY is the mirror of this.
            /// </summary>
            public int SizeX
            {
                get
                {
                    if(Direction == ItemDirection.Horizontal)
                    {
                        return Size;
                    }
                    return 1;
                }
            }
            public int SizeY
            {
                get
                {
                    if(Direction == ItemDirection.Horizontal)
                    {
                        return 1;
                    }
                    return Size;
                }
            }
            /// <summary>
            /// Columns and rows from the footprint's top-left cell to the anchor, e.g. a two-cell
            /// horizontal item anchored at slot 6 with OffsetX 1 covers slots 5 and 6.
            /// </summary>
            public int OffsetX { get; private set; }
            public int OffsetY { get; private set; }
            /// <summary>
            /// Assigning Index lays the item out as a carry or swap, recomputing direction and
            /// offsets for the new slot instead of keeping them.
            /// </summary>
            public int Index
            {
                get
                {
                    return _index;
                }
                set
                {
                    setIndex(value, false);
                }
            }
            private bool _IsCanMove = true;
            /// <summary>
            /// Re-applies the current state so the IMPROPER animation turns on or off at once.
            /// </summary>
            public bool IsCanMove
            {
                get
                {
                    return _IsCanMove;
                }
                set
                {
                    _IsCanMove = value;
                    setState(_state);
                }
            }
            private ItemState _state = ItemState.Default;
            public ItemState State
            {
                get
                {
                    return _state;
                }
                set
                {
                    setState(value);
                }
            }
            private string _Name = "";
            private Panel _sizePanel;
            private via.gui.Texture _texture;
            /// <summary>
            /// Expects the panel to contain SizePanel with a Texture child. The size panel is
            /// frozen on the animation state for the item's size at its icon frame, and Size must
            /// be 1 to 3 for SizeStateNames.
            /// </summary>
            public Item(Panel panel, ItemIconSetting iconSetting)
            {
                _Name = iconSetting.Name;
                Panel = panel;
                Size = iconSetting.Size;
                _sizePanel = panel.getObject("SizePanel") as Panel;
                _sizePanel.Play = false;
                _sizePanel.PlayState = SizeStateNames[iconSetting.Size - 1];
                _sizePanel.PlayFrame = iconSetting.Icon;
                _texture = _sizePanel.getObject("Texture") as via.gui.Texture;

                setState(ItemState.Default);
            }
            /// <summary>
            /// Slides the anchor during ItemMove, keeping the footprint still while the anchor
            /// stays inside it.
            /// </summary>
            public void moveIndex(int newIndex)
            {
                setIndex(newIndex, true);
            }
            /// <summary>
            /// Raw overload for restoring backups; the offsets are taken as given.
            /// </summary>
            public void setIndex(int index, int offsetX, int offsetY)
            {
                _index = index;
                OffsetX = offsetX;
                OffsetY = offsetY;
                updateSizePanelRotation(Direction);
                updateSizePanelPosition(OffsetX, OffsetY);
            }
            /// <summary>
            /// Moves the anchor to a cell of the picked item while keeping its cells, with offsets
            /// recomputed from the footprint's top-left; e.g. a two-cell horizontal item over slots
            /// 5 and 6 pressed at 6 gets OffsetX 1.
            /// </summary>
            public void setIndexKeepSlot(int index)
            {
                if(isBelongShortCut() && !isShortcutIndex(index))
                {
                    setIndex(index, false);
                }
                else
                {
                    // 現在スロット先頭
                    var indexLeftUp = this.getIndexLeftUp();
                    int leftUpX = getX(indexLeftUp);
                    int leftUpY = getY(indexLeftUp);

                    // 更新時位置
                    _index = index;

                    // isOverlapIndex measures the footprint after _index has moved, still using
                    // the old offsets.
                    if(isOverlapIndex(index))
                    {
                        int currentX = getX(index);
                        int currentY = getY(index);
                        OffsetX = currentX - leftUpX;
                        OffsetY = currentY - leftUpY;
                    }
                }
                updateSizePanelRotation(Direction);
                updateSizePanelPosition(OffsetX, OffsetY);
            }

            /// <summary>
            /// Top-left cell of the footprint, found by stepping back from the anchor by the
            /// offsets.
            /// </summary>
            private int getIndexLeftUp()
            {
                int leftX = getX(_index) - OffsetX;
                int leftY = getY(_index) - OffsetY;
                return getIndex(leftX, leftY);
            }

            /// <summary>
            /// Cells the footprint covers, left to right for horizontal items and top to bottom for
            /// vertical ones, with no range check.
            /// </summary>
            public List<int> getUseIndexes()
            {
                List<int> result = new List<int>();
                if(Direction == ItemDirection.Horizontal)
                {
                    int leftX = getX(_index) - OffsetX;
                    int baseY = getY(_index);
                    for(int x = 0; x < SizeX; ++x)
                    {
                        int useindex = getIndex(leftX + x, baseY);
                        result.Add(useindex);
                    }
                }
                else
                {
                    int baseX = getX(_index);
                    int topY = getY(_index) - OffsetY;
                    for(int y = 0; y < SizeY; ++y)
                    {
                        int useindex = getIndex(baseX, topY + y);
                        result.Add(useindex);
                    }
                }
                return result;
            }

            private bool isOverlapIndex(int index)
            {
                var indexes = getUseIndexes();
                return indexes.Contains(index);
            }

            /// <param name="isMove">true = アイテムがスライド移動 / false=入れ替え、持ち運び</param>
            private void setIndex(int index, bool isMove)
            {

                // Direction is updated for the new row first, because SizeX and SizeY below depend
                // on it.
                int oldIndex = _index;
                int oldX = getX(oldIndex);

                _index = index;
                updateSizePanelRotation(Direction);

                int x = getX(index);
                int y = getY(index);
                if(isMove)
                {
                    // Sliding shifts the offset by the column change, so the footprint stays still
                    // while the anchor moves inside it and follows only once the clamp to
                    // 0..SizeX-1 bites. For example, a three-cell item over columns 1 to 3 with
                    // its anchor moving from column 1 to 0 gets offset -1, clamped to 0, and then
                    // starts at column 0.
                    OffsetX -= oldX - x;
                    OffsetX = math.clamp(OffsetX, 0, SizeX - 1);
                    // ShortcutMenuの範囲をはみ出すときは画面内に強制移動
                    if((x - OffsetX) + SizeX > ItemNumX)
                    {
                        OffsetX = (x + SizeX) - ItemNumX;
                    }
                }
                else
                {
                    // A carry or swap puts the anchor at the left end, shifted only as far as
                    // needed to stay inside the grid, e.g. a three-cell horizontal item anchored
                    // at column 3 gets OffsetX 2 and covers columns 1 to 3.
                    if((x + SizeX) > ItemNumX)
                    {
                        OffsetX = (x + SizeX) - ItemNumX;
                    }
                    else
                    {
                        OffsetX = 0;
                    }
                }
                // Same correction for rows, keeping the footprint above the bottom edge.
                if((y + SizeY) > ItemNumY)
                {
                    OffsetY = (y + SizeY) - ItemNumY;
                }
                else
                {
                    OffsetY = 0;
                }

                updateSizePanelPosition(OffsetX, OffsetY);
            }

            /// <summary>
            /// The outer panel sits at the anchor, so the inner panel is moved back by whole cell
            /// pitches to the footprint's top-left, e.g. OffsetX 1 gives x = -120.
            /// </summary>
            private void updateSizePanelPosition(int offsetX, int offsetY)
            {
                _sizePanel.Position = new vec3(-offsetX * ItemMarginX, -offsetY * ItemMarginY, 0);
            }
            /// <summary>
            /// Horizontal items turn the size panel -90 on the z axis; vertical ones keep no
            /// rotation.
            /// </summary>
            private void updateSizePanelRotation(ItemDirection direction)
            {
                if(direction == ItemDirection.Vertical)
                {
                    _sizePanel.Rotation = new vec3(0, 0, 0);
                }
                else
                {
                    _sizePanel.Rotation = new vec3(0, 0, -90);
                }
            }
            /// <summary>
            /// Held items get the Hold draw priority and all others Normal; IsCanMove false
            /// overrides the state's animation with IMPROPER.
            /// </summary>
            private void setState(ItemState state)
            {
                _state = state;
                switch(state)
                {
                    case ItemState.Hold:
                    {
                        Panel.Priority = (ushort)ItemPriority.Hold;
                        break;
                    }
                    default:
                    {
                        Panel.Priority = (ushort)ItemPriority.Normal;
                        break;
                    }
                }
                if(!IsCanMove)
                {
                    Panel.PlayState = "IMPROPER";
                }
                else
                {
                    // ItemStateNames is indexed by the enum value, so its order must match
                    // ItemState.
                    Panel.PlayState = ItemStateNames[(int)state];
                }
            }

            /// <summary>
            /// Eases the panel toward its anchor cell by MoveRatio of the gap each frame. This
            /// animates items whose Index changes without a direct Position write, such as pushed
            /// or swapped items.
            /// </summary>
            public void update()
            {
                vec3 targetPos = getItemPos(Index);
                vec3 delta = (targetPos - Position) * MoveRatio;
                Position += delta;
            }

            public static readonly string[] ItemStateNames = new string[]
            {
                "DEFAULT", "SELECT", "HOLD"
            };

            public static readonly string[] SizeStateNames = new string[]
            {
                "SIZE_1", "SIZE_2", "SIZE_3"
            };

            /// <summary>
            /// Vertical items are the ones anchored in the shortcut row, so this reads Direction
            /// rather than the slot.
            /// </summary>
            public bool isBelongShortCut()
            {
                return Direction == ItemDirection.Vertical;
            }
        }
        public enum ItemState
        {
            Default,
            Select,
            Hold,
        }

        /// <summary>
        /// Cast to ushort for Panel.Priority by setState.
        /// </summary>
        public enum ItemPriority
        {
            Normal = 1,
            Hold = 2,
        }

        /// <summary>
        /// Grid state: Table maps each slot to the item covering it, so a multi-cell item appears
        /// in several entries, while Items lists each placed item once and drives per-frame
        /// updates. addItem and removeItem change both together, and Backgrounds holds one
        /// highlight panel per slot.
        /// </summary>
        public class Backpack
        {
            public Item[] Table { get; private set; }

            public SelectItem[] Backgrounds { get; private set; }

            private int _selectedIndex = 0;
            private int _cursorIndex = 0;
            /// <summary>
            /// 選択アイテム
            /// </summary>
            public int SelectedIndex
            {
                get
                {
                    return _selectedIndex;
                }
                set
                {
                    select(value);
                }
            }
            public int CursorIndex
            {
                get
                {
                    return _cursorIndex;
                }
                set
                {
                    setCursorIndex(value);
                }
            }
            public List<Item> Items { get; private set; }
            /// <summary>
            /// Any covered cell returns the item, so pressing any part of a multi-cell item picks
            /// it up; the result is null for an empty cell or a negative SelectedIndex.
            /// </summary>
            public Item SelectedItem
            {
                get
                {
                    if(SelectedIndex < 0)
                    {
                        return null;
                    }
                    return Table[SelectedIndex];
                }
            }

            public Backpack()
            {
                Table = new Item[ItemMax];
                Backgrounds = new SelectItem[ItemMax];
                Items = new List<Item>();
                select(0);
            }
            /// <summary>
            /// Copies the slot references and makes a new Items list holding the same Item objects,
            /// so changing an item's Index through the copy changes it in the source too. It
            /// doesn't call select, so no highlight changes.
            /// </summary>
            public Backpack(Backpack other)
            {
                Table = new Item[ItemMax];
                Backgrounds = new SelectItem[ItemMax];
                Items = new List<Item>(other.Items);
                Array.Copy(other.Table, Table, ItemMax);
                Array.Copy(other.Backgrounds, Backgrounds, ItemMax);
            }

            /// <summary>
            /// Sets the item at the previously selected cell back to Default, marks the new one
            /// Select and moves the highlight; a negative index only clears.
            /// </summary>
            private void select(int index)
            {
                clearSelect();
                if(index >= 0)
                {
                    _selectedIndex = index;
                    Item selectedItem = Table[index];
                    if(selectedItem != null)
                    {
                        selectedItem.State = ItemState.Select;
                    }
                    setCursorIndex(index);
                }
            }
            /// <summary>
            /// Unhighlights the previous cursor slot and highlights the new one; null entries are
            /// skipped, as happens before createBackgroundItems runs.
            /// </summary>
            private void setCursorIndex(int index)
            {
                var selectedPanel = Backgrounds[_cursorIndex];
                if(selectedPanel != null)
                {
                    selectedPanel.Selected = false;
                }
                selectedPanel = Backgrounds[index];
                if(selectedPanel != null)
                {
                    selectedPanel.Selected = true;
                }
                _cursorIndex = index;
            }
            /// <summary>
            /// Expects SelectedIndex to be a valid slot.
            /// </summary>
            private void clearSelect()
            {
                Item selectedItem = Table[SelectedIndex];
                if(selectedItem != null)
                {
                    selectedItem.State = ItemState.Default;
                }
            }

            /// <summary>
            /// Writes the item into every cell of its footprint, rightward for horizontal items and
            /// downward for vertical ones, and appends it to Items; returns false and changes
            /// nothing when canAddItem refuses.
            /// </summary>
            public bool addItem(Item item)
            {
                if(!canAddItem(item, false))
                {
                    return false;
                }
                int index = item.Index;
                if(item.Direction == ItemDirection.Horizontal)
                {
                    int baseX = getX(index) - item.OffsetX;
                    int baseY = getY(index);
                    for(int i = 0; i < item.SizeX; ++i)
                    {
                        int useIndex = getIndex(baseX + i, baseY);
                        Table[useIndex] = item;
                    }
                }
                else
                {
                    int baseX = getX(index);
                    int topY = getY(index) - item.OffsetY;
                    for(int i = 0; i < item.SizeY; ++i)
                    {
                        int useIndex = getIndex(baseX, topY + i);
                        Table[useIndex] = item;
                    }
                }
                Items.Add(item);
                return true;
            }

            /// <summary>
            /// Refuses null, an item already in Items, an anchor outside 0 to ItemMax - 1, or a
            /// footprint touching any occupied cell. Only the anchor is range-checked, so the
            /// offsets must keep the footprint inside the grid.
            /// </summary>
            public bool canAddItem(Item item, bool isExculudeShorCutSlot)
            {
                if(item == null)
                {
                    return false;
                }
                if(Items.Contains(item))
                {
                    return false;
                }
                int index = item.Index;
                if(index >= ItemMax || index < 0)
                {
                    return false;
                }
                if(item.Direction == ItemDirection.Horizontal)
                {
                    int baseX = getX(index) - item.OffsetX;
                    int baseY = getY(index);
                    for(int i = 0; i < item.SizeX; ++i)
                    {
                        int useIndex = getIndex(baseX + i, baseY);
                        if(Table[useIndex] != null)
                        {
                            return false;
                        }
                        // With the exclusion flag, any covered cell in row 0 (slot below ItemNumX)
                        // rejects the slot.
                        if(isExculudeShorCutSlot)
                        {
                            if(useIndex < ItemNumX)
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    int baseX = getX(index);
                    int topY = getY(index) - item.OffsetY;
                    for(int i = 0; i < item.SizeY; ++i)
                    {
                        int useIndex = getIndex(baseX, topY + i);
                        if(Table[useIndex] != null)
                        {
                            return false;
                        }
                        if(isExculudeShorCutSlot)
                        {
                            if(useIndex < ItemNumX)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Tries every slot as the item's anchor through the Index setter and keeps the one
            /// with the lowest calcIndexMoveDist from the original anchor, returning -1 if none
            /// fits. Index is set back to orgIndex before returning.
            /// </summary>
            public int findNearestAddSlot(Item item, bool isExculudeShorCutSlot)
            {
                int result = -1;
                int orgIndex = item.Index;
                int resultDist = int.MaxValue;
                for(int searchIndex = 0; searchIndex < ItemMax; ++searchIndex)
                {
                    item.Index = searchIndex;
                    if(canAddItem(item, isExculudeShorCutSlot))
                    {
                        int dist = calcIndexMoveDist(orgIndex, searchIndex);
                        // <= lets a later slot win a tie, e.g. equal scores at slots 5 and 7
                        // return 7.
                        if(dist <= resultDist)
                        {
                            result = searchIndex;
                            resultDist = dist;
                        }
                    }
                }
                item.Index = orgIndex;
                return result;
            }

            /// <summary>
            /// Clears every Table entry pointing to the item and drops it from Items; an item not
            /// in Items is ignored.
            /// </summary>
            public void removeItem(Item item)
            {
                if(!Items.Contains(item))
                {
                    return;
                }
                for(int i = 0; i < ItemMax; ++i)
                {
                    if(Table[i] == item)
                    {
                        Table[i] = null;
                    }
                }
                Items.Remove(item);
            }

            /// <summary>
            /// Collects each distinct item found in the cells scanned from the item's anchor and
            /// offsets, in scan order, without changing the table.
            /// </summary>
            public List<Item> getOverlappedItems(Item item)
            {
                var result = new List<Item>();
                int index = item.Index;

                if(item.Direction == ItemDirection.Horizontal)
                {
                    int baseX = getX(index) - item.OffsetX;
                    int baseY = getY(index);
                    for(int i = 0; i < item.SizeX; ++i)
                    {
                        int useIndex = getIndex(baseX + i, baseY);
                        var useItem = Table[useIndex];
                        if(useItem != null)
                        {
                            if(!result.Contains(useItem))
                            {
                                result.Add(useItem);
                            }
                        }
                    }
                }
                else
                {
                    int baseX = getX(index);
                    int topY = getY(index) - item.OffsetX;
                    for(int i = 0; i < item.SizeY; ++i)
                    {
                        int useIndex = getIndex(baseX, topY + i);
                        var useItem = Table[useIndex];
                        if(useItem != null)
                        {
                            if(!result.Contains(useItem))
                            {
                                result.Add(useItem);
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Items not in Items, such as the held item, are not eased.
            /// </summary>
            public void update()
            {
                foreach(Item item in Items)
                {
                    item.update();
                }
            }
            /// <summary>
            /// プレイヤーの持ち物ログを吐く
            /// </summary>
            public void trace()
            {
                // Logs the grid row by row with panel names or null, then each item's anchor and
                // offsets.
                for(int y = 0; y < ItemNumY; ++y)
                {
                    string log = "";
                    for(int x = 0; x < ItemNumX; ++x)
                    {
                        int index = getIndex(x, y);
                        if(Table[index] != null)
                        {
                            log += " " + Table[index].Panel.Name;
                        }
                        else
                        {
                            log += " null";
                        }
                    }
                    debug.warningLine(log);
                }
                {
                    for(int index = 0; index < Items.Count; ++index)
                    {
                        debug.warningLine(Items[index].Panel.Name
                            + " Index=" + Items[index].Index
                            + ",OffsetX=" + Items[index].OffsetX
                            + ",OffsetY=" + Items[index].OffsetY
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Live grid shown on screen; during ItemMove its Table is rewritten by autoMoveItems and
        /// cancelMove.
        /// </summary>
        private Backpack _backpack = new Backpack();

        private MenuState _state = MenuState.ItemSelect;
        private Panel _mainPanel;
        private Panel _originalItemPanel;
        /// <summary>
        /// Item being carried in ItemMove; it is outside _backpack while held and null otherwise.
        /// </summary>
        private Item _moveItem = null;
        /// <summary>
        /// Snapshot of the backpack taken at pick-up without the held item; cancelMove copies its
        /// Table back.
        /// </summary>
        private Backpack _tempBackpack = null;
        private ItemBackupData[] _tempItemParam = null;
        /// <summary>
        /// Slot where A picked the item up.
        /// </summary>
        private int _tempSelectedIndex;
        /// <summary>
        /// Held item's anchor and offsets before pick-up, restored on cancel and used to find its
        /// old cells for swaps.
        /// </summary>
        private ItemBackupData _tempSelectedItemParam = null;
        #endregion
    }
}
