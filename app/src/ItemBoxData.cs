/*
 * Holds up to 50 item-box entries and the rules for adding to them. addItem and isCanAddItem share
 * addItemInternal, which looks up the item's ItemData and sends Weapon items to addItemLast, one
 * entry each. Everything else goes to addItemTogetherStack, which fills existing same-ID stacks up
 * to MaxStackNum before appending the remainder. The isTest flag runs the same arithmetic and
 * checks without changing the list, so isCanAddItem returns what addItem would. A real add also
 * sets the item's got flag in ItemManager, except on clones made by duplicate. Each entry carries
 * a SortOrder computed at construction, and sort uses it to group entries by category.
 */
using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// アイテムボックスのデータ
    /// </summary>
    public class ItemBoxData
    {
        /// <summary>
        /// 入れる事のできるアイテムの数
        /// </summary>
        const int ItemMaxNum = 50;

        /// <summary>
        /// 入れたアイテムの情報
        /// </summary>
        public List<ItemParam> Items
        {
            // Returns the live list, so edits made by callers change this box directly.
            get { return _Items; }
        }
        private List<ItemParam> _Items = new List<ItemParam>();

        /// <summary>
        /// 複製フラグ
        /// </summary>
        private bool _Duplicated = false;

        /// <summary>
        /// 複製する
        /// </summary>
        public ItemBoxData duplicate()
        {
            //---------------- 複製
            var clone = new ItemBoxData();

            // 複製フラグをON
            clone._Duplicated = true;

            // The clone's _Duplicated flag is set before this loop, so re-adding does not set got
            // flags. Items are re-added through addItem rather than copied, so same-ID non-weapon
            // stacks are merged again: source entries 8 and 10 with MaxStackNum 10 become 10 and 8
            // in the clone. SlotNo is left at its default because the ItemParam constructor never
            // sets it, and SortOrder is recomputed.
            foreach (var item in Items)
            {
                var result = clone.addItem(item.ItemDataID, item.Num, item.WeaponGunSaveData);
                // Any rejected entry, such as an ID that ItemManager does not find or a full
                // clone, discards the whole clone and returns null.
                if (result == false)
                {
                    // 複製失敗
                    return null;
                }
            }
            return clone;
        }

        /// <summary>
        /// アイテムを追加する
        /// </summary>
        /// <param name="itemDataID">アイテムID</param>
        /// <param name="stackNum">スタックの数</param>
        /// <param name="weaponGunSaveData">ウェポンの情報</param>
        public bool addItem(string itemDataID, int stackNum, WeaponGun.WeaponGunSaveData weaponGunSaveData)
        {
            return addItemInternal(itemDataID, stackNum, weaponGunSaveData, false);
        }

        /// <summary>
        /// 上記「addItem」において、アイテムが追加できるかを事前にチェックする
        /// </summary>
        /// <param name="itemDataID">アイテムID</param>
        /// <param name="stackNum">スタックの数</param>
        public bool isCanAddItem(string itemDataID, int stackNum)
        {
            return addItemInternal(itemDataID, stackNum, null, true);
        }

        /// <summary>
        /// アイテムを追加する本体
        /// </summary>
        /// <param name="itemDataID">アイテムID</param>
        /// <param name="stackNum">スタックの数</param>
        /// <param name="weaponGunSaveData">ウェポンの情報</param>
        /// <param name="isTest">アイテム追加が可能かのみチェック。追加する場合はfalse</param>
        private bool addItemInternal(string itemDataID, int stackNum, WeaponGun.WeaponGunSaveData weaponGunSaveData, bool isTest)
        {
            // An ID unknown to ItemManager fails both a real add and a test.
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataID);
            if (itemData == null)
            {
                return false;
            }

            // StackWeapon and every other non-Weapon category take the stacking path.
            if (itemData.Category != Item.ItemCategoryType.Weapon)
            {
                return addItemTogetherStack(itemDataID, stackNum, isTest);
            }

            // 武器のカテゴリの場合、スタックしない。
            return addItemLast(itemDataID, stackNum, weaponGunSaveData, isTest);
        }

        /// <summary>
        /// アイテムを連結してスタックする処理はここからなので、アイテムスタックを行いたい場合に参照
        /// </summary>
        /// <param name="itemDataID">アイテムID</param>
        /// <param name="stackNum">スタックの数</param>
        /// <param name="isTest">アイテム追加が可能かのみチェック。追加する場合はfalse</param>
        private bool addItemTogetherStack(string itemDataID, int stackNum, bool isTest)
        {
            // Merges run in list order, so earlier same-ID entries are filled first.
            foreach (var item in _Items)
            {
                if (item.ItemDataID != itemDataID)
                {
                    continue;
                }

                ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(item.ItemDataID);
                if (itemData == null)
                {
                    via.debug.errorLine("ItemBoxData:アイテムボックスに入っているアイテムのデータ取得に失敗。正常にアイテムボックスに追加されません。[" + item.ItemDataID + "]");
                    continue;
                }

                // Example with MaxStackNum 10, existing stacks 8 and 10, and stackNum 5: the first
                // takes min(2, 5) = 2 and leaves 3, the second gives min(0, 3) = 0 and is skipped,
                // and addItemLast appends a new entry of 3.
                int addValue = via.math.min((itemData.MaxStackNum - item.Num), stackNum);
                if (addValue == 0)
                {
                    continue;
                }

                if (!isTest)
                {
                    item.Num += addValue;
                }
                // Decremented in test mode as well, so the remainder passed to addItemLast matches
                // a real add.
                stackNum -= addValue;

                if (stackNum == 0)  // スタック完了
                {
                    break;
                }
            }

            if (stackNum > 0)
            {
                // If the box already has 50 entries this returns false, but merges already made by
                // the loop above stay applied.
                return addItemLast(itemDataID, stackNum, null, isTest);
            }

            // Reached only when the whole count fit into existing stacks.
            if (!_Duplicated && !isTest)       // 複製時は図鑑フラグオンを行わない
            {
                SingletonBehavior<ItemManager>.Instance.setItemGotFlag(itemDataID);
            }

            return true;
        }

        /// <summary>
        /// アイテムを連結してスタックしない処理はここからなので、ウエポンのアイテム追加を行いたい場合などに参照
        /// </summary>
        /// <param name="itemDataID">アイテムID</param>
        /// <param name="stackNum">スタックの数</param>
        /// <param name="weaponGunSaveData">ウェポンの情報</param>
        /// <param name="isTest">アイテム追加が可能かのみチェック。追加する場合はfalse</param>
        private bool addItemLast(string itemDataID, int stackNum, WeaponGun.WeaponGunSaveData weaponGunSaveData, bool isTest)
        {
            // ItemMaxNum limits the number of entries, not the total count, so merges into
            // existing stacks still succeed on a full box. Test mode never appends, so for weapons
            // and remainders this check alone decides the test result.
            if (_Items.Count >= ItemMaxNum)
            {
                via.debug.errorLine("ItemBoxData:アイテムボックスがいっぱいなので追加に失敗。[" + itemDataID + "]");
                return false;
            }

            if (!isTest)
            {
                // SlotNo stays at its default, and the constructor fills SortOrder.
                ItemParam item = new ItemParam(itemDataID, stackNum, weaponGunSaveData);
                _Items.Add(item);
            }

            if (!_Duplicated && !isTest)       // 複製時は図鑑フラグオンを行わない
            {
                SingletonBehavior<ItemManager>.Instance.setItemGotFlag(itemDataID);
            }

            return true;
        }

        /// <summary>
        /// アイテムボックスのデータのクリア
        /// </summary>
        public void clearItems()
        {
            _Items.Clear();
        }

        /// <summary>
        /// 格納されているアイテムを削除する
        /// </summary>
        public void removeItem(int index)
        {
            // Uses List.RemoveAt, which throws for an index outside the list.
            _Items.RemoveAt(index);
        }

        /// <summary>
        /// アイテムを全部数える
        /// </summary>
        public int getTotalStackNum(string itemID, bool includeLoadBullet=false)
        {
            int totalCount = 0;

            if (_Items.Count == 0)
            {
                return 0;
            }

            foreach (var item in _Items)
            {
                // With includeLoadBullet, rounds loaded in any valid gun save data whose bullet ID
                // matches are counted too. A gun holding 6 matching rounds plus a stack of 20 of
                // that ammo gives 26. The weapon's own entry is still counted separately below if
                // its ID matches.
                if(includeLoadBullet)
                {
                    var weaponGunParam = item.WeaponGunSaveData;
                    if (weaponGunParam != null && weaponGunParam.IsValid)
                    {
                        foreach (var bullet in weaponGunParam.BulletInfoList)
                        {
                            if (bullet.bulletItemDataID != itemID)
                            {
                                continue;
                            }

                            totalCount += bullet.loadNum;
                        }
                    }
                }
                
                if (item.ItemDataID != itemID)
                {
                    continue;
                }

                totalCount += item.Num;
            }

            return totalCount;
        }

        /// <summary>
        /// 武器に装填する指定弾丸が、アイテムボックス(もしくは複製したアイテムボックス)に存在しているか
        /// </summary>
        public bool isExistWeaponSpecifyBullet(string itemDataId)
        {
            // Null, empty or whitespace IDs return false without scanning.
            if (string.IsNullOrWhiteSpace(itemDataId))
            {
                return false;
            }

            foreach (var invItem in _Items)
            {
                var weaponGunParam = invItem.WeaponGunSaveData;
                // Unlike getTotalStackNum, IsValid is not checked here; any entry with gun save
                // data is searched.
                if (weaponGunParam == null)
                {
                    continue;
                }

                foreach (var bulletInfo in weaponGunParam.BulletInfoList)
                {
                    if (bulletInfo.bulletItemDataID == itemDataId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// アイテムボックスのアイテム情報
        /// </summary>
        public class ItemParam
        {
            /// <summary>
            /// アイテムID
            /// </summary>
            public string ItemDataID;

            /// <summary>
            /// スタックの数
            /// </summary>
            public int Num;

            /// <summary>
            /// アイテムを管理するスロット位置
            /// </summary>
            public int SlotNo;

            /// <summary>
            /// ウェポンの情報
            /// </summary>
            public WeaponGun.WeaponGunSaveData WeaponGunSaveData;

            /// <summary>
            /// ソート順
            /// </summary>
            public int SortOrder;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ItemParam(string itemDataID, int num, WeaponGun.WeaponGunSaveData weaponGunSaveData)
            {
                this.ItemDataID = itemDataID;
                this.Num = num;
                this.WeaponGunSaveData = weaponGunSaveData;

                // Computed once here from ItemManager, so changing ItemDataID afterwards does not
                // update it.
                this.SortOrder = getSortOrder();
            }

            /// <summary>
            /// セーブ用コンストラクタ
            /// </summary>
            public ItemParam()
            {
            }

            /// <summary>
            ///  ソート順を返す
            /// </summary>
            private int getSortOrder()
            {
                int sortOrder = 0;

                // ID番号を取得
                int itemIndex;
                // The index comes from findItemDataWithIndex; an unknown ID falls back to 1000.
                ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemDataWithIndex(this.ItemDataID, out itemIndex);
                if (itemData == null)
                {
                    via.debug.errorLine("アイテムのデータが見つかりませんでした。アイテムのソートが正常に行われません。ItemSettingsに指定のIDがあるか確認して下さい。[" + this.ItemDataID + "]");
                    itemIndex = 1000;
                }

                int itemCategoryNum;
                // Unknown items have no category and take the default band of 50000, so an unknown
                // ID sorts as 1000 + 50000 = 51000.
                switch (itemData != null ? itemData.Category : (Item.ItemCategoryType?)null)
                {
                    case Item.ItemCategoryType.Weapon:      // 武器
                    case Item.ItemCategoryType.StackWeapon: // スタックする武器
                        itemCategoryNum = 00000;
                        break;
                    case Item.ItemCategoryType.Shell:       // シェル
                        itemCategoryNum = 10000;
                        break;
                    case Item.ItemCategoryType.Drug:        // 薬
                        itemCategoryNum = 20000;
                        break;
                    case Item.ItemCategoryType.KeyItem:     // キーアイテム
                        itemCategoryNum = 30000;
                        break;
                    case Item.ItemCategoryType.Material:    // 合成素材
                        itemCategoryNum = 40000;
                        break;
                    default:
                        itemCategoryNum = 50000;
                        break;
                }

                // Category bands are 10000 apart, so a Drug at index 12 gets 20012. Bands stay
                // separate only while indexes are below 10000.
                sortOrder = itemIndex += itemCategoryNum;

                return sortOrder;
            }
        }

        /// <summary>
        ///  ソートを行う
        /// </summary>
        public void sort()
        {
            _Items.Sort((a, b) =>
            {
                // Sorts by ascending SortOrder: weapons and stack weapons first, then shells,
                // drugs, key items, materials, and others. List.Sort is not stable, so entries
                // with equal SortOrder, such as two stacks of one ID, may swap places.
                return (a.SortOrder - b.SortOrder);
            });
        }
    }
}
