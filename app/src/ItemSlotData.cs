/*
 * Keeps an inventory's slot grid: a flat list of slots read as rows of OneLineSlotNum columns,
 * where row 0 is the shortcut row, plus a list of item records built from the owning inventory's
 * objects. An item covering several cells puts the same ItemParam reference into each covered
 * slot, so clearing and searching go by reference across the whole list. Placement has two layers:
 * ItemParam.SlotNo is a working position, and applySlotAllItems copies it into the Item's own
 * SlotNo, from which setupItemSlots rebuilds the slots. Most find, clip, overlap and fit methods
 * share the same 1D/2D index arithmetic and choose the footprint orientation by whether a position
 * lies in the shortcut row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using via;
using via.render;
using via.motion;
using via.behaviortree;
using via.hid;

using app;

namespace app
{
    //==========================================================
    //インベントリーでアイテムを配置したスロットの情報
    //==========================================================
    public class ItemSlotData
    {
        /// <summary>
        /// Chooses the scan order built by createFindSlotOrderList: Normal scans from index 0,
        /// while LowPriorityShortcut starts after the shortcut row and wraps around to it last.
        /// </summary>
        public enum FindSlotType
        {
            Normal,
            LowPriorityShortcut,
        }

        /// <summary>
        /// Per-item record shared by reference among every slot the item covers; its SlotNo can
        /// differ from the Item's own SlotNo until applySlotAllItems copies it across.
        /// </summary>
        public class ItemParam
        {
            public via.GameObject ItemObject { get; set; }
            public Item ItemBehavior;
            public ItemData ItemData;
            public InventoryMenu.ItemParam MenuParam;
            /// <summary>
            /// Working top-left slot index used by fillItemSlot(ItemParam) and the find methods;
            /// applyItemPlacement sets it to -2 when the source grid holds no placement for the
            /// item.
            /// </summary>
            public int SlotNo;

            public ItemParam()
            { }

            /// <summary>
            /// Looks the ItemData up in the ItemManager singleton by the Item's ItemDataID and
            /// takes the Item's current SlotNo as the working position; MenuParam stays null.
            /// </summary>
            public ItemParam(Item itemBehavior)
            {
                ItemBehavior = itemBehavior;
                ItemObject = ItemBehavior.GameObject;

                ItemData = SingletonBehavior<ItemManager>.Instance.findItemData(ItemBehavior.ItemDataID);
                SlotNo = ItemBehavior.SlotNo;
            }
            /// <summary>
            /// Copies each reference as is, so the copy still points at the same Item, GameObject,
            /// ItemData and MenuParam; only SlotNo can then change independently.
            /// </summary>
            public ItemParam(ItemParam other)
            {
                ItemBehavior = other.ItemBehavior;
                ItemObject = other.ItemObject;
                ItemData = other.ItemData;
                MenuParam = other.MenuParam;
                SlotNo = other.SlotNo;
            }
            //アイテム必要スロット数を取得
            //横向きのみチェック
            public void getNeedSlotNum(out int slotNumH,out int slotNumV,bool isVertical)
            {
                // Without an Item the size falls back to one cell by one cell after logging, so
                // both out values are set on either path.
                if (ItemBehavior != null)
                {
                    ItemBehavior.getNeedItemSlotNum(out slotNumH, out slotNumV, isVertical);
                }
                else
                {
                    debug.errorLine("アイテムビヘイビアがありません[" +ItemObject.Name + "]");
                    slotNumH = 1;
                    slotNumV = 1;
                }
            }
            //アイテム必要スロット数を取得
            //横向き(isH==true)、縦向き(isH==false)のみチェック
            public void getNeedSlotNum(out int slotNumH, out int slotNumV, float rotation)
            {
                if (ItemBehavior != null)
                {
                    // Any non-zero rotation counts as vertical; only exactly 0.0f selects the
                    // horizontal footprint.
                    bool isVertical = rotation != 0.0f;
                    ItemBehavior.getNeedItemSlotNum(out slotNumH, out slotNumV, isVertical);
                }
                else
                {
                    debug.errorLine("アイテムビヘイビアがありません[" + ItemObject.Name + "]");
                    slotNumH = 1;
                    slotNumV = 1;
                }
            }

        }

        //インベントリ用スロットパラメータ
        public class SlotParam
        {
            /// <summary>
            /// A slot is in use when it holds an ItemParam or is reserved; the two are independent,
            /// so clearing the item leaves a reservation in place and vice versa.
            /// </summary>
            private ItemParam _ItemParam = null;
            public ItemParam ItemParam
            {
                get { return _ItemParam; }
                private set { _ItemParam = value; }
            }

            /// <summary>
            /// isEmptySlot rejects a cell with this flag set; the copy constructor carries it over,
            /// and setupItemListAndSlot replaces all slots with fresh ones where it is false.
            /// </summary>
            public bool IsDisableSlot = false;
            public bool IsReserve { get; set; }

            public SlotParam()
            {
                IsReserve = false;
            }
            /// <summary>
            /// Keeps the disabled flag and the ItemParam reference but starts unreserved; the
            /// reference still points at the source's record until the owner resets and refills the
            /// slots.
            /// </summary>
            public SlotParam(SlotParam other)
            {

                IsDisableSlot = other.IsDisableSlot;
                ItemParam = other.ItemParam;
                IsReserve = false;
            }

            /// <summary>
            /// Both this and setNotUseState only drop the item reference; IsReserve is left as it
            /// is.
            /// </summary>
            public void setNoUseState()
            {
                _ItemParam = null;
            }
            public void setUseState(ItemParam itemParam)
            {
                _ItemParam = itemParam;
            }
            public void setNotUseState()
            {
                _ItemParam = null;
            }
            public bool isUse()
            {
                // Reserved slots count as used even with no item, which is why several callers
                // also test ItemParam for null.
                return _ItemParam != null || IsReserve;
            }
            public ItemParam getItemParam()
            {
                return _ItemParam;
            }

        }

        public via.GameObject OwnerObj { get; set; }
        public Inventory OwnerInventory { get; set; }
        
        /// <summary>
        /// Total slot count; setup(Inventory, int) rounds it up to a whole number of rows.
        /// </summary>
        private int _SlotNum = 0;
        public int SlotNum { get { return _SlotNum; } private set { _SlotNum = value; } }

        /// <summary>
        /// Columns per row; it stays 4 unless copied by setup(ItemSlotData), and the shortcut row
        /// width and all index arithmetic depend on it.
        /// </summary>
        private int _OneLineSlotNum = 4;
        public int OneLineSlotNum { get { return _OneLineSlotNum; } private set { _OneLineSlotNum = value; } }

        /// <summary>
        /// Derived in setup as SlotNum / OneLineSlotNum; correctSlotNum makes the division exact,
        /// e.g. 12 slots give 3 rows.
        /// </summary>
        private int _ItemSlotLineNum = 0;
        public int ItemSlotLineNum { get { return _ItemSlotLineNum; } private set { _ItemSlotLineNum = value; } }

        /// <summary>
        /// Slots in row-major order, index = x + y * OneLineSlotNum; the getter hands out this live
        /// list.
        /// </summary>
        private List<SlotParam> _ItemSlots = new List<SlotParam>();
        public List<SlotParam> ItemSlots { get { return _ItemSlots; } }
        /// <summary>
        /// Items of the owning inventory, sorted largest footprint first by createItemParams.
        /// </summary>
        private List<ItemParam> _ItemParams = new List<ItemParam>();
        public List<ItemParam> ItemParams { get { return _ItemParams; } }

        //------------------------------------------------------
        //セットアップ
        public void setup(Inventory ownerInventory,int slotNum)
        {
            // OwnerObj has to be set before correctSlotNum, which passes it to the error log, and
            // SlotNum must be corrected before the row count is derived from it.
            OwnerInventory = ownerInventory;
            OwnerObj = OwnerInventory.GameObject;

            _SlotNum = correctSlotNum(slotNum);
            ItemSlotLineNum = _SlotNum / OneLineSlotNum;

            setupItemListAndSlot();
        }
        /// <summary>
        /// Builds a working copy: dimensions are taken over and every ItemParam is duplicated, so
        /// SlotNo can change here without touching the source's records.
        /// </summary>
        public void setup(ItemSlotData srcData)
        {
            OwnerObj = srcData.OwnerObj;
            OwnerInventory = srcData.OwnerInventory;
            SlotNum = srcData.SlotNum;
            OneLineSlotNum = srcData.OneLineSlotNum;
            ItemSlotLineNum = srcData.ItemSlotLineNum;

            foreach(SlotParam slot in srcData.ItemSlots)
            {
                _ItemSlots.Add(new SlotParam(slot));
            }
            foreach(ItemParam itemParam in srcData.ItemParams)
            {
                _ItemParams.Add(new ItemParam(itemParam));
            }
            // The copied slots still reference the source's ItemParam objects, so they are cleared
            // and refilled from this instance's copies, positioned by each Item's own SlotNo.
            resetItemSlots();
            setupItemSlots();
        }

        //------------------------------------------------------

        //アイテムの配置情報を他のIventoryDataからコピー(引数の配置情報からじゃないとコピーできない)
        public void applyItemPlacement(ItemSlotData srcData)
        {
            // Every slot is emptied first so the loop rebuilds the grid purely from the source's
            // positions.
            resetItemSlots();

            ItemParam findParam;
            foreach(ItemParam itemParam in _ItemParams)
            {
                // The lookup goes through the source's slots, so an item the source lists but has
                // not placed counts as not found.
                findParam = srcData.getItemParam(itemParam.ItemBehavior);
                if(findParam == null)
                {
                    debug.errorLine("ItemSlotData.applyItemPlacement:srcDataからItemParamが見つからなかった。正常に動作しません。");
                    // -2 keeps the item out of the grid; its Item.SlotNo is left unchanged.
                    itemParam.SlotNo = -2;
                    continue;
                }

                itemParam.SlotNo = findParam.SlotNo;
                fillItemSlot(itemParam);
            }
        }

        //------------------------------------------------------
        //スロットをアイテムの必要スロット数の倍数で構成する
        private int correctSlotNum(int slotNum)
        {
            // Rounds up to the next whole row, e.g. 10 slots with 4 per row: 10 % 4 = 2, so (10 /
            // 4 + 1) * 4 = 12; exact multiples such as 8 pass through.
            if (slotNum % OneLineSlotNum != 0)
            {
                //割り切れないので倍数に補正して強制設定
                int correctNum = (slotNum / OneLineSlotNum + 1) * OneLineSlotNum;
                debug.errorLine(OwnerObj, "アイテムのスロット数が1行の数の倍数になっていません。強制的にスロット数を変更します。[" + slotNum.ToString() + ">>>" + correctNum.ToString () + "]");                
                return correctNum;
            }
            return slotNum;
        }

        //------------------------------------------------------
        //アイテムリストの生成とスロットのセットアップ
        public void setupItemListAndSlot()
        {
            if (_ItemParams == null)
            {
                _ItemParams = new List<ItemParam>();
            }
            // createItemParams clears, refills and sorts the field, so the item list is rebuilt
            // from the inventory each time.
            createItemParams(ref _ItemParams);

            //スロットの作成
            _ItemSlots = createNewItemSlots(_SlotNum);
            setupItemSlots();
        }


        //------------------------------------------------------
        //配置済みアイテムを確認して新しディスプレイされているスロットを設定する
        public void applySlotAllItems(ItemParam excludeApplyItemParam)
        {
            //スロット配置情報を設定
            foreach (ItemParam item in _ItemParams)
            {
                // The excluded item keeps its committed Item.SlotNo, so its working SlotNo is not
                // applied; passing null applies every item.
                if (excludeApplyItemParam == null || excludeApplyItemParam != item)
                {
                    item.ItemBehavior.SlotNo = item.SlotNo;
                }
            }
            // Slots are then rebuilt from the committed positions just written.
            setupItemSlots();
        }

        //------------------------------------------------------
        //所持アイテムの取得に伴う再計算
        public void placementItemSlot()
        {
            //アイテムリストの作り直し
            createItemParams(ref _ItemParams);
            //作った物を自分側アイテムスロットにセットアップ
            setupItemSlots();
        }

        //------------------------------------------------------
        //アイテム上書きによるアイテムスロットの解放
        public void clearItemSlot(Item itemBehavior)
        {
            // Clears every slot referencing this Item, so a multi-cell item is removed in one
            // call; reservations stay.
            fillClearItemSlot(itemBehavior);
        }

        //------------------------------------------------------
        //ショートカットスロットかどうかをスロットIDから判定
        public bool isShortcutSlot(int slotIndex)
        {
            // Only row 0 is the shortcut row: with 4 per row, indices 0 to 3.
            return (slotIndex >= 0 && slotIndex < OneLineSlotNum);
        }

        //------------------------------------------------------
        //スロットインデックスの1Dを2Dに変換
        public void slotIndex1Dto2D(int index1D, out int indexX, out int indexY)
        {
            // E.g. index 9 with 4 per row gives x = 1, y = 2; index -1 gives x = -1, y = 0, which
            // isOutOfRangeSlotIndex2D rejects.
            indexX = index1D % OneLineSlotNum;
            indexY = index1D / OneLineSlotNum;
        }

        //------------------------------------------------------
        //スロットインデックスの2Dを1Dに変換
        public int slotIndex2Dto1D(int indexX, int indexY)
        { 
            // Inverse of slotIndex1Dto2D, e.g. x = 1, y = 2 gives 9 with 4 per row; there is no
            // range check, so callers clip first.
            return indexX + (indexY * OneLineSlotNum);
        }

        //------------------------------------------------------
        //2Dインデックスがスロットの範囲外か
        public bool isOutOfRangeSlotIndex2D(int indexX, int indexY)
        {
            // Valid cells are x in [0, OneLineSlotNum) and y in [0, ItemSlotLineNum).
            if(indexX < 0)
            {
                return true;
            }
            if(indexX >= OneLineSlotNum)
            {
                return true;
            }
            if(indexY < 0)
            {
                return true;
            }
            if(indexY >= ItemSlotLineNum)
            {
                return true;
            }
            return false;
        }

        //------------------------------------------------------
        //スロットに配置されているアイテムを取得
        public Item getItem(int slotIndex)
        {
            // Returns null both for an empty slot and for an out-of-range index, which
            // getItemParam also logs.
            ItemParam param = getItemParam(slotIndex);
            if (param == null)
            {
                return null;
            }
            return param.ItemBehavior;
        }

        //スロットに配置されているアイテムを
        public ItemParam getItemParam(int slotIndex)
        {
            // A reserved slot without an item still returns null here.
            if (slotIndex < 0 || _SlotNum <= slotIndex)
            {
                debug.errorLine("ItemSlotManager.getItem():スロットの指定が異常");
                return null;
            }
            return _ItemSlots[slotIndex].getItemParam();
        }

        //客席箱が開けられるかどうか確認
        public bool canOpenSupplyBox(SupplyBoxData.Data data)
        {
            // The checks run against a simulator built from the current slots, in order: remove
            // one box, add the item the box turns into, then add each content; the first failure
            // returns false.
            SlotDataSimulator simulator = SlotDataSimulator.createInstance(_ItemSlots);

            //使用する箱本体を減らす
            if(!simulator.tryReduceItem(data.ItemDataID,1))
            {
                return false;
            }

            //使用後変身するアイテムを加えれるかどうか
            if(!simulator.tryAddItem(data.UsedItemDataID,1))
            {
                return false;
            }

            //入ってるアイテムを確認
            foreach(SupplyBoxData.AddItemData addItemData in data.AddItems)
            {
                if(!simulator.tryAddItem(addItemData.ItemDataID,addItemData.AddNum))
                {
                    return false;
                }
            }
            return true;
        }

        //アイテムの合成の結果この持ち物に空があるかどうかを調べるメソッド
        public bool isCanAddCombineItem(string matItem1Id, int matItem1Num, string matItem2Id, int matItem2Num, string resultItemId, int resultItemNum)
        {
            // When both materials are the same item, their counts are removed in one pass, e.g. 2
            // + 3 = 5, rather than two reductions over the same stacks. The reduce step frees the
            // slots of stacks that would run out in this object's own grid, so the final add check
            // sees that space and the grid stays changed afterwards.
            int reduceItemNum = matItem1Id == matItem2Id ? matItem1Num + matItem2Num : matItem1Num;
            //二つのアイテムを減らす計算
            if (!addCombineItemCheck_ReduceItem(matItem1Id, reduceItemNum))
            {
                return false;
            }

            //二つのアイテムが同じでない場合は、もう一方のアイテムを減らす計算
            if(matItem1Id != matItem2Id)
            {
                if(!addCombineItemCheck_ReduceItem(matItem2Id,matItem2Num))
                {
                    return false;
                }
            }

            //合成して生み出したアイテムを増やす計算
            if (!addCombineItemCheck_IsCanAddItem(resultItemId, resultItemNum))
            {
                return false;
            }
            return true;
        }

        //指定したアイテムを移動すべきスロットインデックスを取得
        //引数(選択中アイテム情報,選択中スロットインデックス)
        public int getMoveItemIndex(ItemParam selectItemParam, int cursorSlotIndex)
        { 
            //１スロット専用
            if(selectItemParam.ItemData.SlotSize == Item.ItemSlotSize.Slot1)
            {
                //カーソル位置がそのまま移動位置なので引数を返す
                return cursorSlotIndex;
            }

            // Multi-cell items dropped on the shortcut row go straight to the cursor cell without
            // clipping.
            if(isShortcutSlot(cursorSlotIndex))
            { 
                //カーソルがショートカットスロットにある場合はカーソルスロットに配置
                return cursorSlotIndex;
            }

            // Leaving the shortcut row, the item is laid out horizontally again, so only the
            // cursor cell is clipped, without the left-edge adjustment below.
            if (isShortcutSlot(selectItemParam.SlotNo))
            { 
                //アイテムがショートカットスロットにあり、カーソルがショートカットスロットにない。
                //アイテム上長down時に行われる。この時だけ特別なクランプ処理を行う
                return clippingIndex(selectItemParam.ItemBehavior, cursorSlotIndex);            
            }

            //アイテムのスロットリストを作成
            List<int> itemSlotIndexList = getItemSlotIndexList(selectItemParam.ItemBehavior, selectItemParam.SlotNo);
            //確認する前にまずはアイテムがあるスロットならば
            if(itemSlotIndexList.Contains(cursorSlotIndex))
            {
                //カーソルの下にあるアイテムなので、まるまる元の場所に配置
                return selectItemParam.SlotNo; //選択されたアイテムは必ずいずれかの元の場所に戻らなければならないので行動追跡をしなくても元に戻す
            }

            //クランプの判定にかかわるように座標補正する
            //カーソル位置算出
            int cursorSlotIndexX, cursorSlotIndexY;
            //アイテムの左上を取得
            int itemLeftUpperIndexX, itemLeftUpperIndexY;
            //描画する左上
            int clippingLeftUpperIndexX, clippingLeftUpperIndexY;

            //カーソル位置算出
            slotIndex1Dto2D(cursorSlotIndex, out cursorSlotIndexX, out cursorSlotIndexY);

            //アイテムの左上算出
            slotIndex1Dto2D(selectItemParam.SlotNo, out itemLeftUpperIndexX, out itemLeftUpperIndexY);

            //描画する左上はY軸を維持する
            clippingLeftUpperIndexY = cursorSlotIndexY;
            // The target row is always the cursor's row; only x is adjusted. With 4 per row, a
            // 2-wide item at 5 (x 1, y 1) and the cursor at 11 (x 3, y 2) give x = 3 - (2 - 1) =
            // 2, so the right end lands under the cursor; clippingIndex keeps 2 + 2 within the row
            // and returns 10.
            if (itemLeftUpperIndexX > cursorSlotIndexX)
            {
                //アイテムより右側にカーソルがある

                //描画する左上はカーソル位置に合わせる
                clippingLeftUpperIndexX = cursorSlotIndexX;
            }
            else if (itemLeftUpperIndexX < cursorSlotIndexX)
            {
                //アイテムより左側にカーソルがある

                //描画する左上はアイテムのスロット数分戻って判定
                clippingLeftUpperIndexX = cursorSlotIndexX - (selectItemParam.ItemData.getSlotNum() - 1);
            }
            else
            {
                //同じ場所
                clippingLeftUpperIndexX = itemLeftUpperIndexX;
            }

            //クラップ判定
            int indexSlotNo = clippingIndex(selectItemParam.ItemBehavior, clippingLeftUpperIndexX, clippingLeftUpperIndexY);
            return indexSlotNo;
        }

        //アイテムのスロットIDのリストを取得
        private List<int> getItemSlotIndexList(Item item,int placementSlotIndex)
        {
            // Lists the covered cells from the top-left using only the item's cell count: down the
            // column in the shortcut row, along the row elsewhere. E.g. a 2-cell item at 1 gives
            // 1, 5, and at 5 gives 5, 6.
            List<int> ret = new List<int>();
            //アイテムのスロット数を取得
            int itemSlotNum = item.ItemData.getSlotNum();

            //1スロットの時
            if (itemSlotNum == 1)
            {
                //配置指定スロットが1つなのでそれを返す
                ret.Add(placementSlotIndex);
                return ret;
            }

            //アイテムスロット数が複数のスロットを持つ時は下を使う

            if(isShortcutSlot(placementSlotIndex))
            {
                //ショートカットスロットの場合は、縦方向に配置
                for(int i = 0; i < itemSlotNum; i++)
                {
                    ret.Add(placementSlotIndex + i * OneLineSlotNum);
                }
            }
            else
            { 
                //一般スロットの場合は、横方向に配置
                for(int i = 0; i < itemSlotNum; i++)
                {
                    ret.Add(placementSlotIndex + i);
                }
            }
            return ret;
        }

        //配置チェック補正処理(1スロットインデックスによる補正)
        public int clippingIndex(Item itemBehavior, int index)
        {
            // Converts to x and y and defers to the two-argument version, which picks the
            // orientation itself from the row.
            int xNum, yNum;
            itemBehavior.getNeedItemSlotNum(out xNum, out yNum, isShortcutSlot(index));
            int indexX, indexY;
            slotIndex1Dto2D(index, out indexX, out indexY);

            return clippingIndex(itemBehavior, indexX, indexY);
        }
        //配置チェック補正処理（XYスロットインデックスによる補正）
        public int clippingIndex(Item itemBehavior,int indexX,int indexY)
        {
            //アイテムの必要スロット数を取得
            int needSlotNumX, needSlotNumY;
            // Orientation is picked from the requested row before clamping: row 0 asks for the
            // vertical footprint, so a negative row that later clamps to 0 still uses the
            // horizontal one.
            itemBehavior.getNeedItemSlotNum(out needSlotNumX, out needSlotNumY, indexY == 0);

            //左の補正
            if(indexX < 0)
            {
                indexX = 0;
            }
            else if(indexX >= OneLineSlotNum)
            {
                indexX = OneLineSlotNum - 1;
            }

            //上の補正
            if (indexY < 0)
            {
                indexY = 0;
            }
            else if (indexY >= ItemSlotLineNum)
            {
                indexY = ItemSlotLineNum - 1;
            }

            //右の補正
            if (needSlotNumX > 1  )
            {
                // Shifts left so the footprint ends at the last column, e.g. 4 per row, width 2, x
                // 3: 4 < 5, so x becomes 2.
                if (OneLineSlotNum < indexX + needSlotNumX)
                {
                    indexX = OneLineSlotNum - needSlotNumX;
                }
            }
            //下の補正
            if (needSlotNumY > 1)
            {
                if (ItemSlotLineNum < indexY + needSlotNumY)
                {
                    // Same shift upward, e.g. 3 rows, height 2, y 2: 3 < 4, so y becomes 1.
                    indexY = ItemSlotLineNum - needSlotNumY;
                }
            }


            // Only the bounds are enforced; whether the cells are free is not checked.
            return slotIndex2Dto1D(indexX,indexY);
        }


        //------------------------------------------------------
        //アイテム名からアイテムパラメータを取得
        public ItemParam getItemParam(Item item)
        {
            // Searches the slots rather than _ItemParams, so an item in the list that covers no
            // slot yields null; the first matching slot wins, and every cell of one item holds the
            // same record.
            SlotParam slotParam = _ItemSlots.Find((SlotParam e) => { return e.ItemParam != null && e.ItemParam.ItemBehavior == item; });
            if (slotParam == null)
            {
                return null;
            }

            return slotParam.ItemParam;
        }

        //アイテムを自動で配置する時に最も動かず確保できるアイテムスロットIndexを返す
        //エラーの場合は-1が帰る
        public int findNearestAddSlot(ItemParam itemParam, bool isEnableShortcutSlot = false)
        {
            int ret = -1;
            int srcIndex = itemParam.SlotNo;            //置かれているインデックスの番号
            // Only candidates with a squared distance below 1000 can win; when none qualify, -1 is
            // returned.
            float nearestIndexDist = 1000;

            List<int> isCheckSlotIndexList = new List<int>();
            //スロットのIndexリスト作成開始
            //優先度的にショートカットIndex以外を配置可能化確認
            for (int i = OneLineSlotNum; i < SlotNum; i++)
            {
                // Regular rows come first so that, with the strict comparison below, a shortcut
                // cell at the same distance never replaces them.
                isCheckSlotIndexList.Add(i);
            }
            //全部使われている場合はショートカットスロットを配置可能判定
            if (isEnableShortcutSlot)
            {
                for (int i = 0; i < OneLineSlotNum; i++)
                {
                    isCheckSlotIndexList.Add(i);
                }
            }
            //スロットのIndexリスト作成終了

            float calcDist;
            // The item's own cells count as occupied, so its current spot is a candidate only once
            // it has been cleared.
            foreach (int dstIndex in isCheckSlotIndexList)
            {
                //配置可能かどうか確認
                if (isCanPlacementItem(itemParam.ItemBehavior.ItemDataID, dstIndex))
                {
                    //移動した時の距離を算出
                    calcDist = calcIndexMoveDist(srcIndex, dstIndex);

                    //前状態より近ければ状態を更新する
                    if (calcDist < nearestIndexDist)
                    {
                        // Strict less-than keeps the earliest index on ties, e.g. from 5 (x 1, y
                        // 1) the cells 4 and 6 both score 1, and 4 is kept.
                        ret = dstIndex;
                        nearestIndexDist = calcDist;
                    }
                }
            }

            return ret;
        }

        //全てのスロットが使われている時に自動で位置替えをする。引数の対応アイテムがトリミングされた時は-1が帰る
        public int findReplaceItemSlot(ItemParam replaceItem, int replaceTargetSlotIndex, ItemParam moveItem,out List<ItemParam> overlapItems)
        {
            // The target is first clipped so the replaced item's footprint fits the grid.
            replaceTargetSlotIndex = clippingIndex(replaceItem.ItemBehavior, replaceTargetSlotIndex);

            // In the shortcut row the clipped target is the answer unless the moved item would be
            // covered, which gives -1; overlapItems tells the caller what gets displaced.
            if (isShortcutSlot(replaceTargetSlotIndex))
            {
                //ショートカットスロットの場所なら必ずそこが置き換え場所
                overlapItems = getOverlappedItems(replaceItem, replaceTargetSlotIndex);
                if (overlapItems.Count == 0)
                {
                    return replaceTargetSlotIndex;
                }

                //置き換えられた場所に移動するアイテムがあるかを検索
                if (overlapItems.Contains(moveItem))
                {
                    //移動するアイテムが巻き込まれるので、配置はキャンセル
                    return -1;
                }

                return replaceTargetSlotIndex;
            }

            //置き換えられるアイテムがピッタリ置けるスロットを確認
            overlapItems = new List<ItemParam>();
            // Overwrites the replaced item's working SlotNo with the target so the distance search
            // below is measured from there; the change stays on the caller's record.
            replaceItem.SlotNo = replaceTargetSlotIndex;
            // Looks for a free spot outside the shortcut row; when one is found, overlapItems
            // stays empty because nothing is displaced.
            int nearestAddSlotNo = findNearestAddSlot(replaceItem, false);
            //置き換えられるアイテムが配置できるスロットが見つかった
            if (nearestAddSlotNo != -1)
            {
                return nearestAddSlotNo;
            }

            //第二候補(強制スロット移動)

            //置き換わったアイテムのスロットに被ったアイテムが存在するか存在する
            overlapItems = getOverlappedItems(replaceItem, replaceTargetSlotIndex);
            //巻き込まれるアイテムの中に押さえつけているアイテムが存在する場合
            if (overlapItems.Contains(moveItem))
            {
                //移動するアイテムが巻き込まれるので、配置はキャンセル
                return -1;
            }

            //巻き込まれるアイテムが押さえつけているアイテムではない。
            return replaceTargetSlotIndex;
        }

        //ショートカットスロットの配置できる可能性のあるスロットIndexを返す
        public List<int> pickupPlaceblePossibilityShortcutSlots()
        {
            List<int> ret = new List<int>();
            //優先的にショートカットスロットに入れるとは限らない
            //  アイテムを弄っている時に優先する所にいれるのは外道の所行
            //使われていない場所 もしくは すでに配置されているアイテムがショートカットにセットできるアイテムならフィルターへ
            for(int i = 0;isShortcutSlot(i);i++)
            {
                // The loop covers 0 to OneLineSlotNum - 1. A slot qualifies when it is neither
                // filled nor reserved, or when its item cannot go on a quick slot; a reserved slot
                // without an item never qualifies.
                if(!ItemSlots[i].isUse() || (ItemSlots[i].ItemParam != null && !ItemSlots[i].ItemParam.ItemBehavior.isCanUSelectQuickSlot()))
                {
                    ret.Add(i);
                }
            }
            return ret;    
        }

        //アイテムasという分のアイテムを配置する予定があるかチェック。ただし、重量等のアイテム枠の数が2以上になるものはフィルターに入る
        //なので、消耗アイテムなどの最大数が小さなアイテムを想定する
        //Returnは配置できる可能性のあるスロットのIndexリスト
        public List<int> pickupPlaceblePossibilitySlots(string addItemDataID, FindSlotType findSlotType)
        {
            List<int> ret = new List<int>();

            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(addItemDataID);
            if (itemData == null)
            {
                // Unknown item data gives an empty list.
                return ret;
            }

            // Weapons are the only category that may take an occupied shortcut slot, and only one
            // whose item cannot go on a quick slot.
            bool isWeaponItemData = itemData.Category == Item.ItemCategoryType.Weapon || itemData.Category == Item.ItemCategoryType.StackWeapon;

            //チェックすべきスロットリストを作成 - センターリストに差し込んだ分のスロットを立っすぐ後に優先して調べる
            //リストの順番は必ずしも総番号とは一致しない形になることに注意
            //この部分はFindAddItemSlotIndex(...)と共通
            List<int> isCheckSlotIndexList = createFindSlotOrderList(findSlotType);

            //ショートカットスロットはその場所を整理したアイテムに置き換わるため 
            // 武器以外はショートカットスロットを適用外
            // 武器はショートカットスロットに置き換わる
            foreach (int checkSlotIndex in isCheckSlotIndexList)
            {
                //武器なら置き換わるのでショートカットスロットの置き換わるアイテムをみる
                if (isWeaponItemData && isShortcutSlot(checkSlotIndex))
                {
                    //アイテムが未使用、もしくはショートカットにセットできないアイテムなら候補
                    if (ItemSlots[checkSlotIndex].isUse() && (ItemSlots[checkSlotIndex].ItemParam == null || ItemSlots[checkSlotIndex].ItemParam.ItemBehavior.isCanUSelectQuickSlot()))
                    {
                        //置き換え対象に入っていないのでスルー
                        continue;
                    }
                }
                else if (ItemSlots[checkSlotIndex].isUse())
                {
                    //置き換わらないアイテムで且つ使用中のアイテムならばスルー
                    continue;
                }

                // Only this single cell is tested, not a whole footprint, so a listed index may
                // still be too small for an item wider than one cell.
                ret.Add(checkSlotIndex);

            }
            return ret;
        }



        //------------------------------------------------------
        //　アイテムリストと合わさってスロットを生成するメソッドのセットです  
        //アイテムリストの作成
        private void createItemParams(ref List<ItemParam> list)
        {
            // The ref argument is cleared, while items are appended to and sorted in the
            // _ItemParams field; both callers pass that same field.
            list.Clear();

            //インベントリを持っていない場合はアイテムリストは空
            if (OwnerInventory == null)
            {
                // Without an owner inventory the list stays empty, so no slot gets filled.
                return;
            }

            //インベントリのアイテムリストを更新
            List<via.GameObject> inventoryObjects = OwnerInventory.InventryList;

            Item chkItemBehavior;
            ItemData chkItemData;
            ItemParam itemParam;

            foreach (via.GameObject invenItemObject in inventoryObjects)
            {
                if (invenItemObject == null) { continue; }          //インベントリリスト中の要素がnullならスキップ
                chkItemBehavior = invenItemObject.getComponent<Item>();
                if (chkItemBehavior == null) { continue; }          //Itemビヘイビアがなかったらスキップ
                chkItemData = SingletonBehavior<ItemManager>.Instance.findItemData(chkItemBehavior.ItemDataID);
                // Unknown item data and the File category are left out, so they never occupy a
                // slot.
                if (chkItemData == null || chkItemData.Category == Item.ItemCategoryType.File) { continue; }   //ファイルは除外する
                //アイテムパラメータを作成して引数リストに追加
                itemParam = new ItemParam(chkItemBehavior);
                _ItemParams.Add(itemParam);
            }

            //とりあえず大きい状態にしておく

            _ItemParams.Sort(itemSizeNumSort);
        }

        //アイテムの大きさで並べるときに使うComparisonデリゲートメソッド
        public static int itemSizeNumSort(ItemParam itemA, ItemParam itemB)
        {
            // Orders by needed cell count, largest first: a 2-cell item against a 1-cell item
            // gives -1, so it sorts ahead. Equal sizes give 0, and List.Sort does not keep their
            // input order.
            int Anum = itemA.ItemBehavior.getNeedItemSlotNum();
            int Bnum = itemB.ItemBehavior.getNeedItemSlotNum();

            if (Anum > Bnum)
            {
                return -1;
            }
            else if (Anum == Bnum)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        //指定の数だけのスロットを新規生成
        private List<SlotParam> createNewItemSlots(int slotNum)
        {
            // Each slot starts empty, unreserved and enabled.
            List<SlotParam> ret = new List<SlotParam>();
            for (int i = 0; i < slotNum; i++)
            {
                SlotParam addData = new SlotParam();
                ret.Add(addData);
            }
            return ret;
        }

        //アイテムリストにある全てのアイテムをアイテムスロットに配置
        private void setupItemSlots()
        {
            //スロット初期化
            resetItemSlots();

            int needStrideItemSlotNum, needVerticalItemSlotNum;
            //スロット配置処理
            bool isShortcutSlot;
            foreach (ItemParam itemParam in _ItemParams)
            {
                // Positions come from the Item's own SlotNo, not the ItemParam's working copy; -1
                // means not placed.
                if (itemParam.ItemBehavior.SlotNo != -1)
                {
                    isShortcutSlot = this.isShortcutSlot(itemParam.ItemBehavior.SlotNo);
                    // The shortcut row uses the vertical footprint, other rows the horizontal one.
                    itemParam.getNeedSlotNum(out needStrideItemSlotNum, out needVerticalItemSlotNum, isShortcutSlot);
                    // A collision is logged, yet the later item still takes over the cell; the
                    // largest-first sort decides which item fills first.
                    fillItemSlot(itemParam.ItemBehavior.SlotNo, needStrideItemSlotNum, needVerticalItemSlotNum, itemParam);
                }
            }
        }

        //アイテムスロットを初期化
        private void resetItemSlots()
        {
            // Drops each slot's item reference; reservations and disabled flags survive.
            _ItemSlots.ForEach(new System.Action<ItemSlotData.SlotParam>(initSlotParam));
        }

        private void initSlotParam(SlotParam slotParam)
        {
            slotParam.setNoUseState();
        }

        //スロットにアイテム情報を格納して予約済みにする
        //メソッドの第1引数は開始スロット、第2,3引数は横幅と縦幅を表す
        public void fillItemSlot(int standardSlotIndex,int slotNumH,int slotNumV,ItemParam itemParam, bool isNoError = false)
        {
            //引数の値から塗りつぶすスロットのインデックスリストを生成
            List<int> list = createFillSlotIndexList(standardSlotIndex, slotNumH, slotNumV);
            //塗りつぶす
            foreach (int fillSlotIndex in list)
            {
                // Overlaps are overwritten either way, and isNoError only silences the log.
                // Indices are not bounds-checked, so callers must check the area first with
                // isEmptySlot or isWithinSlotArea.
                if (_ItemSlots[fillSlotIndex].isUse() && !isNoError)
                {
                    debug.errorLine("空いてないスロットにアイテムが配置された[" + itemParam.ItemBehavior.ItemDataID + "]");
                }
                _ItemSlots[fillSlotIndex].setUseState(itemParam);
            }
        }
        //埋めるスロットのインデックスリスト生成
        private List<int> createFillSlotIndexList(int standardSlotIndex, int slotNumH, int slotNumV)
        {
            List<int> ret = new List<int>();
            for (int y = 0; y < slotNumV; y++)
            {
                for (int x = 0; x < slotNumH; x++)
                {
                    //実際のインデックスを計算
                    int indexer = standardSlotIndex + (y* _OneLineSlotNum) + x;
                    ret.Add(indexer);
                }
            }
            return ret;
        }

        //---------------------------------------------------------------
        //------------------------------------------------------
        //スロットに配置予約を作成
        public void fillReserveItemSlot(string itemDataId, int slotNo)
        {
            // Unknown item data makes this a no-op.
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId);
            if(itemData == null)
            {
                return;
            }
            int slotNumH, slotNumV;
            // Footprint orientation follows the same shortcut-row rule as item placement.
            itemData.getSlotNum(out slotNumH, out slotNumV, isShortcutSlot(slotNo));

            //引数の値から塗りつぶすスロットのインデックスリストを生成
            List<int> list = createFillSlotIndexList(slotNo, slotNumH, slotNumV);
            //塗りつぶす
            foreach (int fillSlotIndex in list)
            {
                if (_ItemSlots[fillSlotIndex].isUse())
                {
                    debug.errorLine("空いてないスロットを予約済みにした[" + itemDataId + "]");
                }
                // Reserving attaches no item, so getItemParam still returns null, but isUse and
                // every emptiness check treat the cell as taken; a cell already in use is logged
                // but still marked.
                _ItemSlots[fillSlotIndex].IsReserve = true;
            }
        }
        //スロットに配置予約を解除
        public void clearReserveItemSlot()
        {
            // Clears reservations on every slot at once; there is no per-item release, and item
            // references stay.
            _ItemSlots.ForEach(new System.Action<ItemSlotData.SlotParam>(clearReserveSlotParam));
        }
        private void clearReserveSlotParam(SlotParam slotParam)
        {
            slotParam.IsReserve = false;
        }
        //------------------------------------------------------


        //引数のアイテムが示すスロットをアイテム情報を格納して使用中にセット
        public void fillItemSlot(ItemParam itemParam)
        {
            int needSlotNumF, needSlotNumB;
            // Uses the working SlotNo, unlike setupItemSlots, so placements can be tried before
            // they are committed to the Item.
            itemParam.getNeedSlotNum(out needSlotNumF, out needSlotNumB, isShortcutSlot(itemParam.SlotNo));
            fillItemSlot(itemParam.SlotNo, needSlotNumF, needSlotNumB, itemParam);
        }

        //引数のアイテムが示すスロットをアイテム情報を解除して未使用状態に戻す
        public void fillClearItemSlot(ItemParam itemParam)
        {
            // Matches by Item rather than by record, so a copied ItemParam still clears the slots
            // of the same Item.
            fillClearItemSlot(itemParam.ItemBehavior);
        }

        //引数のアイテムが示すスロットをアイテム情報を解除して未使用状態に戻す
        public void fillClearItemSlot(Item itemBehavior)
        {
            ItemParam itemParam;
            // Scans every slot because a multi-cell item leaves its record in each covered cell.
            foreach (SlotParam slotParam in _ItemSlots)
            {
                itemParam = slotParam.getItemParam();
                //使われているスロットかどうか確認
                if (itemParam != null && itemParam.ItemBehavior == itemBehavior)
                {
                    //未使用状態にする
                    slotParam.setNotUseState();
                }
            }
        }


        //------------------------------------------------------
        //引数のスロットインデックスが使われていないかどうか
        private bool isEmptySlot(List<SlotParam> itemSlots, int standardSlotIndex, int slotNumH, int slotNumV)
        {
            //スロットインデックス一つ目が存在している事を確認
            if (standardSlotIndex < 0 || itemSlots.Count <= standardSlotIndex)
            {
                return false;
            }

            //最終スロットの状態確認
            int lineNum = standardSlotIndex / _OneLineSlotNum;
            // The footprint must end within the last row, e.g. 3 rows, start row 2, height 2: 4 >
            // 3, rejected.
            if ((lineNum + slotNumV) > _ItemSlotLineNum)
            {
                //スロットのラインが存在していない。
                return false;
            }
            int inLineYerIndex = standardSlotIndex % _OneLineSlotNum;
            // The footprint must not wrap across the row edge: start x 3 and width 2 with 4 per
            // row give 5 > 4, rejected, since the flat index would otherwise continue into the
            // next row.
            if ((inLineYerIndex + slotNumH) > _OneLineSlotNum)
            {
                //スロットのYラインに収まってない　他のスロットとかぶり、余計なスロットに塗りつぶされるのでダメ
                return false;
            }

            //指定スロットが不使用かどうか確認している
            for (int y = 0; y < slotNumV; y++)
            {
                for (int x = 0; x < slotNumH; x++)
                {
                    //確認する番号を計算
                    int checkIndexer = standardSlotIndex + (y*_OneLineSlotNum) + x;

                    //確認する番号が無効なスロットであった
                    if (itemSlots[checkIndexer].IsDisableSlot)
                    {
                        return false;
                    }

                    //確認する番号使用済みなら巻
                    if (itemSlots[checkIndexer].isUse())
                    {
                        // Reserved cells count as used here through isUse.
                        return false;
                    }
                }
            }

            return true;
        }

        //引数のスロットインデックスが使われていないかどうか
        public bool isNoUseItemSlot(List<SlotParam> itemSlots, int standardSlotIndex, ItemParam itemParam, bool isItemRotation)
        {
            int needSlotNumF, needSlotNumB;
            // isItemRotation is passed on as the vertical flag, so the caller chooses the
            // orientation instead of the row.
            itemParam.getNeedSlotNum(out needSlotNumF, out needSlotNumB, isItemRotation);

            return isEmptySlot(itemSlots,standardSlotIndex,needSlotNumF,needSlotNumB);
        }

        //引数のスロットインデックスがあるスロットと重なるアイテムを返す
        public List<ItemParam> getOverlappedItems(List<SlotParam> itemSlots, int standardSlotIndex, int slotNumW, int slotNumH)
        {
            List<ItemParam> ret = new List<ItemParam>();

            // Out-of-range areas are logged and give an empty list, so an empty result means
            // either no overlap or an invalid area.
            if(!isWithinSlotArea(standardSlotIndex,slotNumW,slotNumH))
            {
                debug.errorLine("ItemSlotData.getOverlappedItems:指定範囲がインベントリのスロットの範囲外になっています。");
                return ret;
            }

            //引数のスロットインデックスのサイズ分確認し続ける
            for (int y = 0; y < slotNumH; y++)
            {
                for (int x = 0; x < slotNumW; x++)
                {
                    //確認する番号を計算
                    int checkIndexer = standardSlotIndex + (y * _OneLineSlotNum) + x;

                    //確認する番号にアイテムが配置されている場合で本体指定がない場合はリストへ保存
                    if (itemSlots[checkIndexer].isUse() && !ret.Contains(itemSlots[checkIndexer].ItemParam))
                    {
                        // Each record is listed once however many cells it covers; a reserved cell
                        // without an item adds a single null entry.
                        ret.Add(itemSlots[checkIndexer].ItemParam);
                    }
                }
            }

            return ret;
        }

        //引数のスロットインデックスがあるスロットと重なるアイテムを返す
        //引数(対象アイテム,置き換わるスロットインデックス)
        public List<ItemParam> getOverlappedItems(ItemParam itemParam, int slotIndex)
        {
            // Only the item's data ID is used, so the footprint comes from ItemData and the
            // shortcut-row rule.
            return getOverlappedItems(itemParam.ItemBehavior.ItemDataID, slotIndex);
        }

        //引数のスロットインデックスがあるスロットと重なるアイテムを返す　スロットインデックスにアイテムが存在していなければ配置できるかどうかを返す
        //引数(アイテムビヘイビア,置き換わるスロットインデックス)
        public List<ItemParam> getOverlappedItems(string itemDataId, int slotIndex)
        {
            
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId);
            if(itemData == null)
            {
                // Unknown data yields an empty list, the same as no overlap.
                return new List<ItemParam>();
            }

            //置き換わるアイテムのスロット数を取得
            int overlapSlotNumX, overlapSlotNumY;
            itemData.getSlotNum(out overlapSlotNumX, out overlapSlotNumY, isShortcutSlot(slotIndex));

            return getOverlappedItems(_ItemSlots, slotIndex, overlapSlotNumX, overlapSlotNumY);
        }

        //引数で指定された範囲がスロットの範囲ないかどうかを返す
        public bool isWithinSlotArea(int standardSlotNo,int slotWidth ,int slotHeight)
        {
            int standardIndexX, standardIndexY;
            slotIndex1Dto2D(standardSlotNo, out standardIndexX, out standardIndexY);


            //引数のスロットインデックスのサイズ分確認し続ける

            //横方向にチェック
            for (int x = 0; x < slotWidth; x++)
            {
                // Checks the top row across the width, then the left column down the height; on a
                // rectangular grid these two edges decide whether the whole rectangle fits.
                if (isOutOfRangeSlotIndex2D(standardIndexX + x, standardIndexY))
                {
                    return false;
                }
            }
            //縦方向にチェック
            if(slotHeight > 1 )
            {
                // A height of 1 is already covered by the row check above.
                for (int y = 0; y < slotHeight; y++)
                {
                    if (isOutOfRangeSlotIndex2D(standardIndexX, standardIndexY + y))
                    {
                        return false;
                    }
                }
            }

            //引数で指定されたスロットがスロットの範囲内
            return true;
        }
        //引数で指定されたスロットにアイテムが配置できるかを返す
        //エラー時はfalse
        public bool isWithinSlotArea(int standardSlotNo, string itemDataId)
        {
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId);
            if (itemData == null)
            {
                debug.errorLine("ItemSlotmanager.isWithinSlotArea : アイテムデータが見つかりませんでした。正常に判定がされません。[" + itemDataId + "]");
                return false;
            }

            int slotNumH, slotNumV;
            // Orientation again follows whether the start lies in the shortcut row.
            itemData.getSlotNum(out slotNumH, out slotNumV,isShortcutSlot(standardSlotNo));

            return isWithinSlotArea(standardSlotNo, slotNumH, slotNumV);
        }


        //------------------------------------------------------
        //引数のスロット番号はItemDataに登録されている大きさでスロットが開いているかどうか
        public bool isCanPlacementItem(string itemDataID, int slotIndex )
        {
            ItemData checkItemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataID);
            if (checkItemData == null)
            {
                debug.errorLine("ItemSlotmanager.isCanPlacementItem : アイテムデータが見つかりませんでした。正常に判定がされません。[" + itemDataID + "]");
                return false;
            }

            //スロットサイズを取得
            int needSlotNumX, needSlotNumY;
            checkItemData.getSlotNum(out needSlotNumX, out needSlotNumY,isShortcutSlot(slotIndex));

            // Applies isEmptySlot's range, row-edge, disabled and used checks to the footprint
            // from the item data.
            return isEmptySlot(_ItemSlots, slotIndex, needSlotNumX, needSlotNumY);
        }

        //指定したアイテムが配置できるスロットIndexを返す。
        //配置できない場合は-1が帰って来る
        public int findAddItemSlotIndex(string itemDataID, FindSlotType findSlotType = FindSlotType.Normal)
        {
            //チェックすべきスロットリストを作成
            List<int> isCheckSlotIndexList = createFindSlotOrderList(findSlotType);

            //優先度高いスロットから入れれるか確認 着けれた時点で終了
            foreach (int checkSlotIndex in isCheckSlotIndexList)
            {
                //配置できるなら置く
                if (isCanPlacementItem(itemDataID, checkSlotIndex))
                {
                    // The first fitting index in scan order wins, so Normal tries the shortcut row
                    // first and LowPriorityShortcut tries it last.
                    return checkSlotIndex;
                }
            }

            //アイテムが配置できないので見つからなかった
            return -1;
        }



        //------------------------------------------------------
        //アイテム合成時のメディアムがアイテムを消費する計算に使われるメソッド
        private bool addCombineItemCheck_ReduceItem(string itemDataId, int reduceNum)
        {
            //残りの数をメモリ変換
            int sum = reduceNum;
            //最初にアイテムたちを入れるリスト
            List<Item> matItems = new List<Item>();

            //itemManager _ItemID　の値
            lock(_ItemParams)
            {
                //まず最初にとっておいたスロットの中からリストで取得してくる
                foreach(ItemParam itemParam in _ItemParams)
                {
                    //IDが合致するものだけをリストに保存する
                    if(itemParam.ItemBehavior.ItemDataID == itemDataId)
                    { 
                        matItems.Add(itemParam.ItemBehavior);
                    }
                }

                //アイテムのスタック数に応じてとってきたアイテムたちを並べ替え
                //  従来はアイテムスタックと物欲番号が 大 > 小だったが
                //    回復薬は元々入っているものから減らす欲しいので 小 > 大
                matItems.Sort(Inventory.itemStackNumSortAscendingOrder);
            }

            //指定した量まで引く作業を続ける
            if (sum > 0)
            {
                // Stacks are consumed in sorted order, and each one that would reach zero frees
                // its slots. E.g. removing 5 from stacks 3 and 4: the first gives 3 - 5 = -2 and
                // is freed, leaving 2; the second gives 4 - 2 = 2 and stays, the total reaches -2
                // and the loop stops.
                foreach (Item item in matItems)
                {
                    //減らして 0以下になるかどうかを確かめる
                    int afterNum = item.ItemStackNum - sum;

                    //引いた分 回す回数は減らす
                    sum -= item.ItemStackNum;

                    //計算後、０以下の場合はアイテムが消えるので解放
                    if (afterNum <= 0)
                    {
                        // Only items that hold a slot are freed; one not found in the grid is
                        // skipped, but its count is still spent.
                        ItemParam itemParam = getItemParam(item);
                        //アイテムが在る場所を解放
                        if (itemParam != null)
                        { 
                            fillClearItemSlot(itemParam);
                        }
                    }

                    if (sum <= 0)
                    {
                        break;
                    }

                }
            }
           
            // False when the matching stacks together hold fewer than asked; a request of 0 or
            // less is always met.
            return sum <= 0;
        }

        //合成アイテムの入手処理
        //num分だけ取得
        private bool addCombineItemCheck_IsCanAddItem(string itemDataId, int num)
        {
            //データが存在するかどうか 数字が0以上であり
            if (string.IsNullOrWhiteSpace(itemDataId) || num <= 0 ||
                SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId) == null)
            { 
                // Blank IDs, non-positive counts and unknown data all fail.
                return false;
            }

            //最初にアイテムたちを入れるリスト
            List<Item> existItems = new List<Item>();

            // Locks on the item list object itself, as the reduce step does.
            lock(_ItemParams) 
            {
                //inventory内をループ
                foreach (ItemParam itemParam in _ItemParams)
                {
                    //データが存在していれば再チェック 検索IDが合致しているかどうか
                    if(itemParam.ItemData.ItemDataID == itemDataId   &&
                        _ItemSlots.Find((SlotParam e) => { return e.ItemParam == itemParam; }) != null && // 枠内に存在しているものか
                        itemParam.ItemBehavior!= null // ビヘイビアが存在するか
                       )
                    {
                        // Only stacks still present in some slot count, so stacks freed by the
                        // reduce step are left out.
                        existItems.Add(itemParam.ItemBehavior);
                    }
                }

                //最大スタック数と今の値の差分を計算していく
                foreach (Item existItem in existItems)
                {
                    //マックスからスタックしている分を引く
                    num -= existItem.getMaxStackNum() - existItem.getStackNum();

                    //０以下になれば終了
                    if (num <= 0)
                    {
                        break;
                    }
                }


                //余った数が0以下にない場合は検査 数値が残っている場合=ストックに余裕がある
                if (num > 0)
                {
                    //基本的に新規アイテムをチェック
                    int checkIndex = findAddItemSlotIndex(itemDataId);

                    //枠に余裕がある場合 consumeの差分計算 0以下になれば次へ進む
                    if (checkIndex != -1)
                    {
                       // Free stack room is spent first, e.g. 5 wanted with a stack at 7 of 10
                       // leaves 5 - 3 = 2; then any one free placement for a new item counts as
                       // room for the whole remainder, whatever its size.
                       num = 0;
                    }
                    //なかった場合 残りのスロット数は0から動かない
                }
            }
     
            return num <= 0;
        }


        

        //findAddItemSlotIndex(...) / pickupPlaceblePossibilitySlots(...)で検索するスロットインデックスの順番を作る
        private List<int> createFindSlotOrderList(FindSlotType findSlotType)
        {
            List<int> ret = new List<int>();
          
            if(findSlotType == FindSlotType.LowPriorityShortcut)
            {
                //ショートカットスロットの優先度を下げるので、ベースリストの移動を行う
                for (int i = 0; i < _SlotNum; i++)
                {
                    //基準スロット群が下ずれすることによって_SlotNum分ずれ返しを行う
                    int checkSlot = (OneLineSlotNum + i) % _SlotNum;
                    // With 12 slots and 4 per row this gives 4, 5, ..., 11 and then 0, 1, 2, 3, so
                    // the shortcut row is checked last.
                    ret.Add(checkSlot);
                }
            }
            else  // findSlotType == FindSlotType.Normal || others
            {
                for (int i = 0; i < _SlotNum; i++)
                {
                    // Plain ascending order, shortcut row first.
                    ret.Add(i);
                }
            }

            return ret;
        }

        //移動元のインデックスと移動先のインデックスの2次元的な移動距離を算出
        private float calcIndexMoveDist(int srcIndex, int dstIndex)
        {
            int srcIndexX, srcIndexY;
            slotIndex1Dto2D(srcIndex, out srcIndexX, out srcIndexY);

            int dstIndexX, dstIndexY;
            slotIndex1Dto2D(dstIndex, out dstIndexX, out dstIndexY);

            int diffIndexX = dstIndexX - srcIndexX;
            int diffIndexY = dstIndexY - srcIndexY;

            // Squared distance between cells, e.g. from 5 (x 1, y 1) to 10 (x 2, y 2) gives 1 + 1
            // = 2; leaving out the square root keeps the same ordering of candidates.
            return (diffIndexX * diffIndexX) + (diffIndexY * diffIndexY);
        }

    }
}
