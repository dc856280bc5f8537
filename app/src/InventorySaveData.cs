/*
 * Serializable save-data containers for inventory and item-box contents plus map state.
 * InventorySaveData collects InventoryItemInfo records either from live item objects or from
 * item-box parameters. addItemBoxItemStacking first merges counts into existing stacks, using each
 * item's MaxStackNum from ItemManager, and only then appends a new entry. InventoryItemInfo
 * captures an Item's ID, stack count, slot and, when the object carries a WeaponGun, its gun save
 * data. It can write these back onto an existing object or onto a new instance from
 * ItemManager.createItemInstance.
 */
using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// Inventory保存データ
    /// </summary>
    [Serializable]
    public class InventorySaveData
    {
        /// <summary> 取得しているアイテムId </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        public List<InventoryItemInfo> Items = new List<InventoryItemInfo>();
        /// <summary> 地図に関してのフラグ </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        public int MapFlags = 0;
        /// <summary> 装備しているアイテムのId </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        public string EquipItemID = "";
        /// <summary> キャラクターの拡張情報 </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        public Inventory.ExtendLvDef InventoryExtendLv;
        /// <summary>
        /// 保存されているアイテムボックスのアイテム
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute()]
        public List<InventoryItemInfo> ItemBoxItems = new List<InventoryItemInfo>();
        [via.attribute.IgnoreDataMemberAttribute()]
        public List<string> EnabledRoomIds = new List<string>();
        [via.attribute.IgnoreDataMemberAttribute()]
        public SaveData.DicList<string, MapObjectDoorData> MapDoorDataDicList = new SaveData.DicList<string, MapObjectDoorData>();
        [via.attribute.IgnoreDataMemberAttribute()]
        public SaveData.DicList<string, MapObjectData> MapObjectDataDicList = new SaveData.DicList<string, MapObjectData>();
        [via.attribute.IgnoreDataMemberAttribute()]
        public SaveData.DicList<string, app.fsm.MapExObject.ControlTypes> MapExObjectDataDicList = new SaveData.DicList<string, app.fsm.MapExObject.ControlTypes>();


        /// <summary>
        /// 取得アイテムを追加する
        /// </summary>
        /// <param name="itemGameObj">追加するアイテムのGameObject</param>
        public void addItem(via.GameObject itemGameObj)
        {
            // Expects the object to carry an Item component. Its fields are copied into a new
            // record at the end of Items, with no merging into earlier records.
            Item item = itemGameObj.getComponent<Item>();

            InventoryItemInfo itemInfo = new InventoryItemInfo(item);
            Items.Add(itemInfo);
        }

        /// <summary>
        /// アイテムボックスのアイテムを追加する
        /// </summary>
        public void addItemBoxItem(ItemBoxData.ItemParam item)
        {
            // Copies ID, count, slot and weapon data. SlotRotation stays at its default, and the
            // parameter's SortOrder is not kept.
            InventoryItemInfo itemInfo = new InventoryItemInfo();
            itemInfo.ItemDataID = item.ItemDataID;
            itemInfo.Num = item.Num;
            itemInfo.SlotNo = item.SlotNo;
            itemInfo.WeaponGunSaveData = item.WeaponGunSaveData;
            ItemBoxItems.Add(itemInfo);
        }

        /// <summary>
        /// アイテムボックスのアイテムを追加する（既存のスタックアイテムに加算されることもあり）
        /// </summary>
        public void addItemBoxItemStacking(string itemDataID, int stackNum, WeaponGun.WeaponGunSaveData weaponGunSaveData)
        {
            // Items with gun save data never merge; each one becomes its own entry.
            if (weaponGunSaveData != null)
            {
                ItemBoxData.ItemParam param = new ItemBoxData.ItemParam(itemDataID, stackNum, weaponGunSaveData);
                addItemBoxItem(param);
                return;
            }

            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataID);
            if (itemData == null)
            {
                // An ID unknown to ItemManager adds nothing and reports nothing.
                return;
            }

            int rest = stackNum;
            // Example with MaxStackNum 10, entries holding 7 and 10, and stackNum 6: the first
            // takes min(3, 6) = 3 and leaves 3, and the second gives min(0, 3) = 0 and is skipped,
            // so a new entry of 3 is appended below. Entries with weapon data are never topped up,
            // and no entry-count limit applies here.
            foreach (var boxItem in ItemBoxItems)
            {
                if (boxItem.WeaponGunSaveData != null)
                {
                    continue;
                }

                if (boxItem.ItemDataID != itemDataID)
                {
                    continue;
                }

                int addValue = via.math.min((itemData.MaxStackNum - boxItem.Num), rest);
                if (addValue == 0)
                {
                    continue;
                }

                boxItem.Num += addValue;
                rest -= addValue;

                if (rest == 0)
                {
                    break;
                }
            }

            if (rest > 0)
            {
                // weaponGunSaveData is null here, so the new entry is a plain stack holding the
                // remainder.
                ItemBoxData.ItemParam param = new ItemBoxData.ItemParam(itemDataID, rest, weaponGunSaveData);
                addItemBoxItem(param);
            }
        }
    }

    /// <summary>
    /// Inventoryに格納されるアイテム
    /// </summary>
    [Serializable]
    public class InventoryItemInfo
    {
        public string ItemDataID;
        public int Num;
        public int SlotNo;
        public float SlotRotation;
        public WeaponGun.WeaponGunSaveData WeaponGunSaveData;

        public InventoryItemInfo()
        {
        }

        public InventoryItemInfo(Item item)
        {
            setup(item);
        }

        public void setup(Item item)
        {
            ItemDataID = item.ItemDataID;
            // getStackNum supplies the count. WeaponGunSaveData is set only when a WeaponGun
            // component is present; otherwise it keeps its previous value.
            Num = item.getStackNum();
            SlotNo = item.SlotNo;

            WeaponGun weaponGun = item.GameObject.getComponent<WeaponGun>();
            if (weaponGun != null)
            {
                WeaponGunSaveData = weaponGun.getWeaponGunSaveData();
            }
        }

        /// <summary>
        /// 現在のアイテムインスタンスにデータを適用
        /// </summary>
        public void apply2ItemBehavior(via.GameObject itemGameObj)
        {
            Item item = itemGameObj.getComponent<Item>();
            // Reverse of setup: count and slot go onto the Item, and the stored gun data, possibly
            // null, goes onto any WeaponGun.
            item.setStackNum(Num);
            item.SlotNo = SlotNo;

            WeaponGun weaponGun = itemGameObj.getComponent<WeaponGun>();
            if (weaponGun != null)
            {
                weaponGun.setWeaponGunSaveData(WeaponGunSaveData);
            }
        }

        /// <summary>
        /// ownerにアイテムのインスタンスを作成
        /// </summary>
        /// <param name="owner">インスタンスを所持させるオーナーキャラクター</param>
        public via.GameObject createInstance(via.GameObject owner, bool isSetStateInventoryIn = true)
        {
            via.GameObject itemObj = ItemManager.createItemInstance(owner, ItemDataID);

            Item item = itemObj.getComponent<Item>();
            if (item != null)
            {
                // The stored values are applied before changeStateInventoryIn is called.
                apply2ItemBehavior(itemObj);

                if (isSetStateInventoryIn)
                {
                    item.changeStateInventoryIn(owner);
                }
            }
            else
            {
                // Returns null when the prefab lacks an Item component, so callers must check the
                // result.
                via.debug.errorLine("アイテムのインスタンス作成に失敗。アイテムのプレハブのGameObjectにItemビヘイビアがありません。[ItemDataID:" + ItemDataID + "]");

                return null;
            }

            return itemObj;
        }

    }
}
