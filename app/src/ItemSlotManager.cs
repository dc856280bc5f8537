/*
 * Keeps the slot layout of one inventory's grid: which cells each item occupies, where a new item
 * goes, how a dragged item settles, and which items feed the four quick-slot directions. The
 * working layout is an ItemSlotData that setupSlotData rebuilds from the owning Inventory after
 * setup, add and remove, then pushes quick-slot objects back to that inventory. To place an item
 * at a cell, the code works on a copy of the layout, moves overlapping items to the nearest free
 * cells, and commits the copy only when every one of them fits. A drag must begin with
 * startItemMove, which snapshots the layout; each update restarts from that snapshot, and
 * decideItemMove or cancelItemMove ends the drag.
 */
using System;
using System.Collections.Generic;
using via;


namespace app
{
    public class ItemSlotManager
    {
        public GameObject OwnerObj { get; set; }
        public Inventory  OwnerInventory { get; set; }

        /// <summary>
        /// Must run before any other member, since every other method reads _SlotData, which only
        /// setupSlotData creates; ownerInventory must be non-null because its GameObject is read at
        /// once.
        /// </summary>
        public void setup( Inventory ownerInventory, int slotNum )
        {
            OwnerInventory = ownerInventory;
            OwnerObj       = ownerInventory.GameObject;
            _SlotNum       = slotNum;
            
            setupSlotData();
        }

        // アイテムにアイテム枠を設定する
        public bool add( Item item, ItemSlotData.FindSlotType findSlotType = ItemSlotData.FindSlotType.Normal )
        {
            // The search runs with isTestOnly false, so it may already have moved other items in
            // _SlotData before it returns the index.
            int slotIndex = findAddItemSlotIndexWithReplace( item.ItemDataID, false );
            if ( slotIndex == -1 )
            {
                via.debug.warningLine( "ItemSlotManager:インベントリーへのアイテムの追加に失敗" );
                return false;
            }

            // Records the chosen cell on the item, then rebuilds the layout from the inventory so
            // _SlotData and the quick slots include the new item.
            item.setInventoryInfo( slotIndex );
            setupSlotData();

            return true;
        }

        /// <summary>
        /// Places the item at slotIndex with no fit or overlap check, so the caller must pass a
        /// usable cell.
        /// </summary>
        public void add( Item item, int slotIndex )
        {
            item.setInventoryInfo( slotIndex );

            setupSlotData();
        }

        public void remove( Item item )
        {
            // Rebuilding from OwnerInventory is the whole effect here, and it also refreshes the
            // quick slots.
            setupSlotData();
        }

        // アイテムの追加リソースがあるかどうかだけ確認。データの反映はしない
        public bool isCanAdd( Item item )
        {
            return isCanAdd( item.ItemDataID );
        }

        public bool isCanAdd( string itemDataID )
        {
            // Runs the full search with isTestOnly true, so nothing is committed even when other
            // items would have to move; only the existence of a cell is reported.
            int slotIndex = findAddItemSlotIndexWithReplace( itemDataID, true );

            return ( slotIndex != -1 );
        }

        // アイテムを追加できる場所を探して見つけたインデックスを返す。反映はしない
        public int findAddItemSlotIndexWithReplace( string addItemDataID, bool isTestOnly )
        {
            // Returns -1 when the item data is unknown or no cell works. Weapon and StackWeapon
            // items first take a plain fit that lies in a shortcut slot, then try each possible
            // shortcut slot with displacement. Other items first take any plain
            // LowPriorityShortcut fit. Both paths then fall through to the normal candidates
            // picked by getFindSlotType. Only the displacement branches write to _SlotData, and
            // only when isTestOnly is false; a plain fit is returned without any change.
            ItemData addItemData = SingletonBehavior<ItemManager>.Instance.findItemData( addItemDataID );
            if ( addItemData == null )
            {
                via.debug.errorLine( "追加しようとしているアイテムのアイテムデータが見つかりませんでした。追加されません。[" + addItemDataID + "]" );
                
                return -1;
            }

            ItemSlotData          itemSlotData    = null;

            #region 武器の走りの特別対応

            bool isWeapon = ( addItemData.Category == Item.ItemCategoryType.Weapon ||
                              addItemData.Category == Item.ItemCategoryType.StackWeapon );

            // 武器の場合の処理
            if ( isWeapon == true )
            {
                // 走り的なものがマルチショートカット内に取得された際は、取得された場所を優先する。
                int currentWeaponAddIndex = _SlotData.findAddItemSlotIndex( addItemDataID, ItemSlotData.FindSlotType.Normal );
                if ( currentWeaponAddIndex != -1 )
                {
                    // A plain Normal fit that lands in a shortcut slot wins outright; a fit
                    // outside the shortcut slots is ignored, so the shortcut slots get the next
                    // try.
                    if ( isShortcutSlot( currentWeaponAddIndex ) == true )
                    {
                        return currentWeaponAddIndex;
                    }
                }

                // 走り的なものが足りないか、この枠で足りないかのどっちか。
                List<int> addSlotIndexs = _SlotData.pickupPlaceblePossibilityShortcutSlots();
                if ( addSlotIndexs.Count > 0 )
                {
                    foreach ( int slotIndex in addSlotIndexs )
                    {
                        // Each candidate is tried on a copy of the layout; the first slot, in the
                        // order returned, where every displaced item can be moved is taken.
                        if ( addItemMovingOverlapItem( addItemDataID, slotIndex, _SlotData, out itemSlotData ) == true )
                        {
                            if ( isTestOnly == false )
                            {
                                // The copy becomes the live layout only on a real add; in test
                                // mode _SlotData stays as it was.
                                _SlotData.applyItemPlacement( itemSlotData );
                                _SlotData.applySlotAllItems( null );
                            }

                            return slotIndex;
                        }
                    }
                }
            }

            #endregion

            // 通常処理。デフォルトの移し先が通常スロット以外ならば、通常スロットを優先する。
            // デフォルトの移し先が合成ショートカットの場所だとしてもスロットが空いているならそこを優先する、という意味。
            else
            {
                // A non-weapon takes the first plain fit under LowPriorityShortcut; nothing has to
                // move, so nothing is written.
                int slotIndex = _SlotData.findAddItemSlotIndex( addItemDataID, ItemSlotData.FindSlotType.LowPriorityShortcut );
                if ( slotIndex != -1 )
                {
                    return slotIndex;
                }
            }

            // 通常処理
            var findSlotType        = getFindSlotType( addItemDataID );
            // Weapons get Normal and other items LowPriorityShortcut here. A weapon reaches this
            // point only when no shortcut slot accepted it.
            var addSlotIndexsNormal = _SlotData.pickupPlaceblePossibilitySlots( addItemDataID, findSlotType );
            if ( addSlotIndexsNormal.Count == 0 )
            {
                return -1;
            }

            foreach ( int slotIndex in addSlotIndexsNormal )
            {
                if ( addItemMovingOverlapItem( addItemDataID, slotIndex, _SlotData, out itemSlotData ) == true )
                {
                    if ( isTestOnly == false )
                    {
                        _SlotData.applyItemPlacement( itemSlotData );
                        _SlotData.applySlotAllItems( null );
                    }

                    return slotIndex;
                }
            }

            // Every candidate needed a displacement in which some item found no new cell.
            return -1;
        }

        // アイテムを追加するデフォルトの位置を返す
        private ItemSlotData.FindSlotType getFindSlotType( string itemDataId )
        {
            // Unknown data falls back to Normal. A weapon ID also gives Normal, and any other
            // category gives LowPriorityShortcut.
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData( itemDataId );
            if ( itemData == null )
            {
                return ItemSlotData.FindSlotType.Normal;
            }

            Item.ItemCategoryType itemCategory = itemData.Category;

            if ( itemCategory == Item.ItemCategoryType.Weapon ||
                 itemCategory == Item.ItemCategoryType.StackWeapon )
            {
                return ItemSlotData.FindSlotType.Normal;
            }
            
            return ItemSlotData.FindSlotType.LowPriorityShortcut;
        }

        // 指定された枠に移動した時に移動対象と重なる枠にあるアイテムが移動できるかを確認して作ったアイテムデータを生成する。
        private bool addItemMovingOverlapItem( string addItemDataId, int slotNo, ItemSlotData itemSlotData,
                                               out ItemSlotData resultItemSlotData )
        {
            // Stays null on the early failures below, but once the copy is made it remains set
            // even when false is returned, so callers read it only on true.
            resultItemSlotData = null;

            ItemData addItemData = SingletonBehavior<ItemManager>.Instance.findItemData( addItemDataId );
            if ( addItemData == null )
            {
                via.debug.errorLine( "ItemSlotmanager.addItemMovingOverlapItem : アイテムデータが見つかりませんでした。正常に判定がされません。["
                                     + addItemDataId + "]" );

                return false;
            }
            
            // Rejects a cell where the item's footprint would not lie inside the slot area.
            if ( itemSlotData.isWithinSlotArea( slotNo, addItemDataId ) == false )
            {
                return false;
            }

            // All work happens on a copy, so a failed attempt leaves the caller's layout
            // untouched.
            resultItemSlotData = new ItemSlotData();
            resultItemSlotData.setup( itemSlotData );

            List<ItemSlotData.ItemParam> overlapItemParams = resultItemSlotData.getOverlappedItems( addItemDataId, slotNo );
            if ( overlapItemParams.Count == 0 )
            {
                return true;
            }

            foreach ( var item in overlapItemParams )
            {
                // Any overlapped item that can be selected for a quick slot blocks this cell
                // outright, and no displacement is tried.
                if ( item.ItemData != null && item.ItemData.isSelectableQuickSlot() == true )
                {
                    return false;    // 移動不可
                }
            }

            foreach ( var item in overlapItemParams )
            {
                // Overlapped items are lifted out and the target area is reserved, so the
                // nearest-slot search cannot put a displaced item back onto the cells being freed.
                resultItemSlotData.fillClearItemSlot( item );
            }
            resultItemSlotData.fillReserveItemSlot( addItemDataId, slotNo );

            // Sorted by descending slot number, then by descending slot count, so larger items are
            // placed first while the most space is open; items of size 1, 4 and 2 are placed as 4,
            // 2, 1.
            overlapItemParams.Sort( ( ItemSlotData.ItemParam  a, ItemSlotData.ItemParam  b ) => { return ( b.SlotNo - a.SlotNo ); } );
            overlapItemParams.Sort( ( ItemSlotData.ItemParam  a, ItemSlotData.ItemParam  b ) => { return ( b.ItemData.getSlotNum() - a.ItemData.getSlotNum() ); } );

            int addSlotIndex = -1;
            foreach ( var item in overlapItemParams )
            {
                // Each placed item fills its cells before the next search, so later items see
                // earlier ones; a single failure rejects the whole cell.
                addSlotIndex = resultItemSlotData.findNearestAddSlot( item, true );
                if ( addSlotIndex == -1 )        // 見つかんなかったー
                {
                    resultItemSlotData.clearReserveItemSlot();
                    return false;
                }

                item.SlotNo = addSlotIndex;
                resultItemSlotData.fillItemSlot( item );
            }

            // 無事移動可能
            resultItemSlotData.clearReserveItemSlot();
            return true;
        }

        // アイテム移動開始
        public void startItemMove( ItemSlotData.ItemParam selectItemParam )
        {
            // Snapshot of the layout at drag start; every update and a cancel restore from it.
            _BackupSlotData = new ItemSlotData();
            _BackupSlotData.setup( _SlotData );

            // 戻し位置とスロット
            _SelectItemParam      = selectItemParam;
            // The origin cell is kept for findReplaceItemSlot, which places the item being swapped
            // out relative to it.
            _SelectItemStartIndex = _SelectItemParam.SlotNo;
        }

        // アイテム移動終了
        private void endItemMove()
        {
            // After this there is no drag state, so a new startItemMove is needed before
            // updateItemMove or resetItemMove.
            _BackupSlotData       = null;

            _SelectItemParam      = null;
            _SelectItemStartIndex = 0;
        }

        // アイテム移動のアップデート処理( 移動決定 )
        public void decideItemMove()
        {
            // Commits _SlotData as the last update left it.
            _SlotData.applySlotAllItems( null );
            endItemMove();
        }

        // アイテム移動のアップデート処理( 移動を止める )
        public void cancelItemMove()
        {
            // With no drag started there is no snapshot, and the layout is left as it is.
            if ( _BackupSlotData != null )
            {
                _SlotData.applyItemPlacement( _BackupSlotData );
            }

            endItemMove();
        }

        public int getSelectItemSlotNo()
        {
            // -1 means no drag is in progress.
            if ( _SelectItemParam != null )
            {
                return _SelectItemParam.SlotNo;
            }
            
            return -1;
        }

        // アイテム移動のアップデート処理( 移動許可 = false, 移動拒否 = true )
        public bool updateItemMove( int selectSlotIndex, bool isMoveFailed )
        {
            // 枠が移動されているかをチェック
            int moveItemIndex = _SlotData.getMoveItemIndex( _SelectItemParam, selectSlotIndex );

            // 移動
            return moveItemAndSort( _SelectItemParam, moveItemIndex, selectSlotIndex, isMoveFailed );
        }

        public void resetItemMove()
        {
            // Needs a started drag, since _BackupSlotData is applied here without a null check.
            _SlotData.applyItemPlacement( _BackupSlotData );
        }


        // 移動対象のアイテム、移動する枠、移動対象を選択した枠
        public bool moveItemAndSort( ItemSlotData.ItemParam moveItemParam, int newMoveItemIndex, int moveSlotIndex, bool isMoveFailed )
        {
            bool result;
            // isMoveFailed lets the caller force a rejection, which then takes the same revert
            // path as a placement that failed.
            if ( isMoveFailed == true )
            {
                result = false;
            }
            else
            {
                result = moveItemAndSortCore( moveItemParam, newMoveItemIndex, moveSlotIndex );
            }

            if ( result == false )
            {
                // On rejection the snapshot is restored, yet the dragged item's SlotNo still takes
                // the new index, so it reports that index while the rest of the layout is back at
                // its start state.
                _SlotData.applyItemPlacement( _BackupSlotData );
                moveItemParam.SlotNo = newMoveItemIndex;
            }

            return result;
        }

        // 処理メイン
        private bool moveItemAndSortCore( ItemSlotData.ItemParam moveItemParam, int newMoveItemIndex, int moveSlotIndex )
        {
            // Each update starts over from the drag-start snapshot, so changes from earlier
            // updates in the same drag never pile up.
            _SlotData.applyItemPlacement( _BackupSlotData );
            moveItemParam.SlotNo = newMoveItemIndex;

            // The dragged item's own cells are cleared first so it cannot overlap itself.
            _SlotData.clearItemSlot( moveItemParam.ItemBehavior );

            // 移動先がなにもないのでまわりに空きがなくても移動が出来る。終了。
            if ( _SlotData.isCanPlacementItem( moveItemParam.ItemBehavior.ItemDataID, moveItemParam.SlotNo ) == true )
            {
                // The target area is free, so the item drops in and no other item moves.
                _SlotData.fillItemSlot( moveItemParam );
                return true;
            }

            // The item under the pointed cell, if any, is the swap candidate; every item under the
            // new footprint has to be moved.
            ItemSlotData.ItemParam replaceItemParam     = _SlotData.getItemParam( moveSlotIndex );
            List<ItemSlotData.ItemParam>  moveItemParams  = _SlotData.getOverlappedItems( moveItemParam, moveItemParam.SlotNo );

            // The move is refused only when the pointed cell is not a shortcut slot and some
            // displaced item sits in one.
            if ( true == isNotMovableItemCheck( replaceItemParam, moveItemParams, moveSlotIndex ) )
            {
                return false;
            }

            // 移動先にアイテム達を移動。もし移動対象にアイテムないならクリアされる
            moveItemParams.ForEach( e => {
                // Displaced items are lifted out before the dragged item is written, so its cells
                // are free.
                _SlotData.fillClearItemSlot( e );
            } );
            _SlotData.fillItemSlot( moveItemParam );

            // 帰ってこれないやつは弾かれる
            int                       findIndex = -1;
            List<ItemSlotData.ItemParam>  replaceItemParams;
            if ( replaceItemParam != null )
            {
                // The swap candidate is handled apart from the other displaced items: it leaves
                // the list and its cells are cleared.
                moveItemParams.Remove( replaceItemParam );

                _SlotData.clearItemSlot( replaceItemParam.ItemBehavior );

                // It is given a cell tied to the drag origin; any items already there are lifted
                // out and joined to the list to be moved.
                findIndex = _SlotData.findReplaceItemSlot( replaceItemParam, _SelectItemStartIndex, moveItemParam, out replaceItemParams );

                if ( findIndex == -1 )
                {
                    return false;
                }

                replaceItemParams.ForEach( e => { _SlotData.fillClearItemSlot( e ); } );

                moveItemParams.AddRange( replaceItemParams );

                replaceItemParam.SlotNo = findIndex;
                _SlotData.fillItemSlot( replaceItemParam );
            }

            // スロット番号でソート -> サイズが大きいやつでソート
            moveItemParams.Sort( ( ItemSlotData.ItemParam
                                       a, ItemSlotData.ItemParam b ) => { return ( b.SlotNo - a.SlotNo ); } );
            // Same ordering as in the add path: larger items first, so they claim space before
            // small ones.
            moveItemParams.Sort( ( ItemSlotData.ItemParam
                                       a, ItemSlotData.ItemParam b ) => { return ( b.ItemData.getSlotNum() - a.ItemData.getSlotNum() ); } );

            // 入らないアイテムは弾かれる感じ。
            bool isMoveFaild = false;
            int  addSlotIndex;
            foreach ( var param in moveItemParams )
            {
                // Any item left without a cell fails the whole move; placements made so far stay
                // in _SlotData until moveItemAndSort restores the snapshot.
                addSlotIndex = _SlotData.findNearestAddSlot( param, false );
                if ( addSlotIndex == -1 )
                {
                    isMoveFaild = true;
                    break;
                }

                param.SlotNo = addSlotIndex;
                _SlotData.fillItemSlot( param );
                
            }

            return !isMoveFaild;
        }

        // 移動したらダメなやつがあるかを確認する
        private bool isNotMovableItemCheck( ItemSlotData.ItemParam replaceItem, List<ItemSlotData.ItemParam> overlapItems, int selectSlotIndex )
        {
            // Returns true when the move is blocked. Pointing at a shortcut slot always allows it;
            // otherwise a single overlapped item in a shortcut slot blocks it.
            if ( isShortcutSlot( selectSlotIndex ) == true )
            {
                return false;
            }

            bool result = false;
            foreach ( var item in overlapItems )
            {
                if ( isShortcutSlot( item.SlotNo ) == true )
                {
                    result = true;
                    break;
                }
            }
            if ( result == false )
            {
                return false;
            }

            return true;
        }

        // アイテムの取得とか
        public List<ItemSlotData.ItemParam> getItemParams()
        {
            return _SlotData.ItemParams;
        }

        public ItemSlotData.ItemParam getItemParam( int slotIndex )
        {
            // Indexes ItemSlots directly, with no range check here.
            return _SlotData.ItemSlots[ slotIndex ].getItemParam();
        }

        // ユーティリティー
        public bool isShortcutSlot( int slotIndex )
        {
            return _SlotData.isShortcutSlot( slotIndex );
        }

        public void slotIndex1Dto2D( int index1D, out int indexX, out int indexY )
        {
            // Row-major order: with OneLineSlotNum 6, index 14 gives x 2, y 2.
            indexX = index1D % _SlotData.OneLineSlotNum;
            indexY = index1D / _SlotData.OneLineSlotNum;
        }

        public int slotIndex2Dto1D( int indexX, int indexY )
        {
            // Inverse of slotIndex1Dto2D: x 2, y 2 with 6 per line gives 14.
            return ( indexX + ( indexY * _SlotData.OneLineSlotNum ) );
        }

        public bool isOutOfRangeSlotIndex2D( int indexX, int indexY )
        {
            // Valid cells are 0 to OneLineSlotNum-1 across and 0 to ItemSlotLineNum-1 down.
            if ( indexX < 0 )
            {
                return true;
            }

            if ( _SlotData.OneLineSlotNum <= indexX )
            {
                return true;
            }

            if ( indexY < 0 )
            {
                return true;
            }

            if ( _SlotData.ItemSlotLineNum <= indexY )
            {
                return true;
            }

            return false;
        }

        public void correctSlotIndex2D( ref int indexX, ref int indexY )
        {
            // Clamps each axis separately to the nearest edge; with 6 per line, x -1 becomes 0 and
            // x 6 becomes 5.
            if ( indexX < 0 )
            {
                indexX = 0;
            }
            else if ( _SlotData.OneLineSlotNum <= indexX )
            {
                indexX = _SlotData.OneLineSlotNum - 1;
            }

            if ( indexY < 0 )
            {
                indexY = 0;
            }
            else if ( _SlotData.ItemSlotLineNum <= indexY )
            {
                indexY = _SlotData.ItemSlotLineNum - 1;
            }
        }

        public int getLastLineStartIndex()
        {
            // With 6 per line and 4 lines this is 6 * 3 = 18, the first index of the bottom row.
            return _SlotData.OneLineSlotNum * ( _SlotData.ItemSlotLineNum - 1 );
        }
 
        // クイックスロットを適応する
        public void applyQuickSlot()
        {
            // There is nothing to push to before an owner is set.
            if ( OwnerInventory == null )
            {
                return;
            }
            // Each direction sends its item's GameObject, or null when the mapped cell is empty.
            setQuickSlot( InventoryManager.QuickEquipSlotNo.Up );		//上
            setQuickSlot( InventoryManager.QuickEquipSlotNo.Down );		//下
            setQuickSlot( InventoryManager.QuickEquipSlotNo.Left );		//左
            setQuickSlot( InventoryManager.QuickEquipSlotNo.Right );		//右
        }

        // クイックスロット情報を渡す( 生 )
        public Item getQuickSlotItem(InventoryManager.QuickEquipSlotNo slotNo)
        {
            if ( slotNo == InventoryManager.QuickEquipSlotNo.None )
            {
                return null;
            }

            // Reads the grid cell mapped by _SlotNoTbl; Up reads cell 1.
            return _SlotData.getItem( quickSlotNo2itemSlotNo( slotNo ) );
        }

        // クイックスロット情報を渡す( C# でアイテムを使用する場所 )
        public GameObject getQuickSlotItemGameObj( InventoryManager.QuickEquipSlotNo slotNo )
        {
            Item item = getQuickSlotItem( slotNo );
            if ( item != null )
            {
                return item.GameObject;
            }
            return null;
        }

        // ItemSlotNoをQuickSlotNoに変換する
        public InventoryManager.QuickEquipSlotNo itemSlotNo2QuickSlotNo( int itemSlotNo )
        {
            // Reverse lookup in _SlotNoTbl: cell 3 gives Right, and a cell outside the table gives
            // None.
            SlotNoTblData data = _SlotNoTbl.Find( e => e.ItemSlotNo == itemSlotNo );
            if ( data != null )
            {
                return data.QuickSlotNo;
            }
            return InventoryManager.QuickEquipSlotNo.None;
        }

        // QuickSlotNoをItemSlotNoに変換する
        public int quickSlotNo2itemSlotNo( InventoryManager.QuickEquipSlotNo quickSlotNo )
        {
            SlotNoTblData data = _SlotNoTbl.Find( e => e.QuickSlotNo == quickSlotNo );
            if( data != null )
            {
                return data.ItemSlotNo;
            }
            // A direction not in the table falls back to cell 0.
            return 0;
        }

        // アイテムを使用することが出来るか。
        public bool canOpenSupplyBox( string itemDataID )
        {
            // With no supply box data the box cannot be opened; otherwise the slot layout decides.
            var data = SingletonBehavior<ItemManager>.Instance.SupplyBoxData.getData( itemDataID );
            if ( data == null )
            {
                return false;
            }

            return _SlotData.canOpenSupplyBox( data );
        }

        // アイテム合成することが出来るか。
        public bool isCanItemCombine(string item1ItemDataID, int item1Num, string item2ItemDataID, int item2Num )
        {
            // The first argument is passed as null; a missing recipe or a blank result ID means no
            // combination.
            var combineData = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getData( null, item1ItemDataID, item2ItemDataID );
            if ( combineData == null || string.IsNullOrWhiteSpace( combineData.ResultItemID ) == true )
            {
                return false;
            }

            // The check runs on a copy, so whatever isCanAddCombineItem changes stays off the live
            // layout.
            ItemSlotData tempData = new ItemSlotData();
            tempData.setup( _SlotData );

            return tempData.isCanAddCombineItem( item1ItemDataID, item1Num,
                                                 item2ItemDataID, item2Num,
                                                 combineData.ResultItemID, combineData.ResultItemNum );
        }

        // アイテム枠の番号が、そもそもインベントリ枠内か
        public bool isCheckItemSlotIndex( int index )
        {
            // With _SlotNum 24, indexes 0 to 23 pass and 24 fails.
            if ( index < 0 || index >= _SlotNum )
            {
                return false;
            }

            return true;
        }

        // ----------------------------------
        // 以降、ヘルパー関数 
        // ----------------------------------

        private void setupSlotData()
        {
            // A fresh layout is built from the inventory each time, and the quick slots are pushed
            // afterwards so they match it.
            _SlotData = new ItemSlotData();
            _SlotData.setup( OwnerInventory, _SlotNum );

            applyQuickSlot();
        }

        // default指定は面倒くさいのでラップしてあるだけ
        private void setQuickSlot( InventoryManager.QuickEquipSlotNo slotNo )
        {
            Item item = getQuickSlotItem( slotNo );
            var  go   = ( item != null ) ? item.GameObject : null;
            // The enum value is cast to int to serve as the inventory's quick-slot index.
            OwnerInventory.setQuickSlot( ( int ) slotNo, go );
        }

        private class SlotNoTblData
        {
            public InventoryManager.QuickEquipSlotNo QuickSlotNo;
            public int                               ItemSlotNo;

            public SlotNoTblData( InventoryManager.QuickEquipSlotNo quickSlotNo, int itemSlotNo )
            {
                QuickSlotNo = quickSlotNo;
                ItemSlotNo  = itemSlotNo;
            }
        }

        /// <summary>
        /// Fixed mapping of the four quick directions to grid cells 0 to 3; each direction and each
        /// cell appears once.
        /// </summary>
        private readonly List<SlotNoTblData> _SlotNoTbl = new List<SlotNoTblData>() {
            // QuickSlotNo  ItemSlotNo
            new SlotNoTblData( InventoryManager.QuickEquipSlotNo.Up, 1 ),
            new SlotNoTblData( InventoryManager.QuickEquipSlotNo.Down, 2 ),
            new SlotNoTblData( InventoryManager.QuickEquipSlotNo.Left, 0 ),
            new SlotNoTblData( InventoryManager.QuickEquipSlotNo.Right, 3 )
        };

        public enum StateType
        {
            Normal,
            ItemMove,
        }

        private int                    _SlotNum;
        /// <summary>
        /// Live layout, rebuilt by setupSlotData and edited in place during adds and drags.
        /// </summary>
        private ItemSlotData           _SlotData;
        /// <summary>
        /// Snapshot taken by startItemMove; null outside a drag.
        /// </summary>
        private ItemSlotData           _BackupSlotData;
        private ItemSlotData.ItemParam _SelectItemParam;
        /// <summary>
        /// Origin cell of the dragged item, reset to 0 when the drag ends.
        /// </summary>
        private int                    _SelectItemStartIndex;
    }
}
