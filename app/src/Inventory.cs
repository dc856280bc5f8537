/*
 * Keeps a player's carried items as child GameObjects in one list and answers stack, weapon and
 * ammo queries over that list, with an ItemSlotManager sized by the capacity level deciding
 * whether a new entry fits. Adding goes through addItemInternal. It first merges the incoming
 * count into existing stacks via togetherStack, then places any remainder as a new inventory
 * object in a slot, or only simulates all of this when testing. Removal and consumption run
 * through RemoveList and reduceItem. Save and load snapshot the list, the equipped weapon, the
 * ItemBoxData and the MapManager state. setSaveData rebuilds them in a fixed order: clear, resize
 * the slots, re-add items, re-equip, then restore the box and the map.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using via;
using via.attribute;

namespace app
{
    public class Inventory : DoomsBehavior
    {
        /// <summary>
        /// Capacity levels; each value's integer is used as an index into _ExtendLv2SlotNum, so
        /// Lv1, Lv2 and Lv3 give 12, 16 and 20 slots.
        /// </summary>
        public enum ExtendLvDef
        {
            Lv1,
            Lv2,
            Lv3,
        }

        public List<GameObject> InventryList
        {
            get { return _InventryList; }
        }

        public ItemSlotManager ItemSlotManager
        {
            get;
            private set;
        }

        public ItemBoxData ItemBoxData
        {
            get;
            private set;
        }

        public ExtendLvDef ExtendLv
        {
            get { return _ExtendLv; }
        }

        public DetailSearchResource SearchResource
        {
            get { return _SearchResource; }
        }

        /// <summary>
        /// Returns null when GameManager has no player; otherwise returns the player's Inventory
        /// component, which can still be null if the player lacks one.
        /// </summary>
        public static Inventory getActivePlayerInventory()
        {
            GameObject player = GameManager.getPlayer();
            if (player)
            {
                return player.getComponent<Inventory>();
            }

            return null;
        }

        /// <summary>
        /// Lv1 falls through to the "DEFAULT" return, as does any value outside the three named
        /// levels.
        /// </summary>
        public static string getExtendLevelState(ExtendLvDef level)
        {
            switch (level)
            {
                case ExtendLvDef.Lv1:
                    break;

                case ExtendLvDef.Lv2:
                    return "ADD";

                case ExtendLvDef.Lv3:
                    return "ADD2";
            }

            return "DEFAULT";
        }

        /// <summary>
        /// Replaces the ItemSlotManager with a new one sized for the level, so it must run before
        /// items are placed in slots, as setSaveData does.
        /// </summary>
        public void setExtendLv(ExtendLvDef extendLv)
        {
            _ExtendLv = extendLv;

            //100403: アイテム容量を拡張した
            if (_ExtendLv != ExtendLvDef.Lv1 && SingletonBehavior<Achievement>.Instance != null)
            {
                SingletonBehavior<Achievement>.Instance.unlock(Achievement.ID.BRONZE_011);
            }

            setupItemSlotManager(_ExtendLv);
        }

        /// <summary>
        /// The combine switch lives in a global FSM bool named "EnableCombine" rather than in this
        /// component, so the two methods below share it with any FSM reading that name.
        /// </summary>
        public void setEnableCombine(bool value)
        {
            GameManager.setFsmGlobalBoolValue("EnableCombine", value);
        }

        public bool isEnableCombine()
        {
            return GameManager.getFsmGlobalBoolValue("EnableCombine");
        }

        /// <summary>
        /// Counts every held GameObject, including ones without an Item component.
        /// </summary>
        public bool isItemEmpty()
        {
            return _InventryList.Count == 0;
        }

        /// <summary>
        /// While DebugEquipStatus is non-zero (between doAwake and the end of the debug equip in
        /// doStart), every lookup here returns an empty list. As a result, addItem sees no held
        /// copies during that window, so it neither merges stacks nor applies the weapon limit.
        /// </summary>
        public List<T> findItems<T>() where T : Component
        {
            List<T> result = new List<T>();
            if (DebugEquipStatus != 0)
            {
                return result;
            }
            foreach (GameObject go in _InventryList)
            {
                T comp = go.getComponent<T>();
                if (comp != null)
                {
                    result.Add(comp);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing matches, so callers must check for
        /// null. The flag is passed to getItemDataId, so the ID compared may depend on it.
        /// </summary>
        public List<Item> findItems(string itemID, bool isEnableItemParamSwitcher = true)
        {
            List<Item> result = null;

            List<Item> items = findItems<Item>();
            foreach (Item item in items)
            {
                if (item.getItemDataId(isEnableItemParamSwitcher) == itemID)
                {
                    if (result == null)
                    {
                        result = new List<Item>();
                    }
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// A positive total means held; with includeLoadBullet, rounds loaded in a held gun also
        /// count even when no loose stack of that ID exists.
        /// </summary>
        public bool hasItem(string itemID, bool includeLoadBullet = false)
        {
            return getTotalStackNum(itemID, includeLoadBullet) > 0;
        }

        public bool hasUnlimitedAmmo()
        {
            return hasItem("UnlimitedAmmo", false);
        }

        public bool hasItemIncludeItemBox(string itemID, bool includeLoadBullet = false)
        {
            return getTotalStackNumIncludeItemBox(itemID, includeLoadBullet) > 0;
        }

        /// <summary>
        /// Adds the box total from ItemBoxData to the carried total; ItemBoxData is created in
        /// doAwake, so this needs doAwake to have run.
        /// </summary>
        public int getTotalStackNumIncludeItemBox(string itemID, bool includeLoadBullet = false)
        {
            int result = getTotalStackNum(itemID, includeLoadBullet);
            result += ItemBoxData.getTotalStackNum(itemID, includeLoadBullet);
            return result;
        }

        /// <summary>
        /// With includeLoadBullet, rounds loaded in each held gun are added first, then loose
        /// stacks whose ID (switcher enabled) matches. For example, a gun loaded with 10 rounds of
        /// an ID plus two stacks of 15 and 5 gives 30, or 20 without the flag.
        /// </summary>
        public int getTotalStackNum(string itemID, bool includeLoadBullet = false)
        {
            int result = 0;
            foreach (GameObject go in _InventryList)
            {
                Item itemComp = go.getComponent<Item>();
                if (itemComp == null)
                {
                    continue;
                }

                // A gun whose save data is missing or not valid is skipped here by getGunSaveData,
                // so its loaded rounds are not counted.
                if (includeLoadBullet)
                {
                    WeaponGun.WeaponGunSaveData gunData = getGunSaveData(itemComp.GameObject);
                    if (gunData != null)
                    {
                        foreach (WeaponGun.BulletInfo bullet in gunData.BulletInfoList)
                        {
                            if (bullet.bulletItemDataID != itemID)
                            {
                                continue;
                            }
                            result += bullet.loadNum;
                        }
                    }
                }

                if (itemComp.getItemDataId(true) != itemID)
                {
                    continue;
                }
                result += itemComp.getStackNum();
            }

            return result;
        }

        /// <summary>
        /// Checks only whether a held gun, or a gun in the box when includeItemBox is set, has a
        /// bullet entry for this ID; the loaded count is not looked at. A null or whitespace ID
        /// returns false at once.
        /// </summary>
        public bool isExistWeaponSpecifyBullet(string itemDataId, bool includeItemBox)
        {
            if (string.IsNullOrWhiteSpace(itemDataId))
            {
                return false;
            }

            if (_InventryList != null && _InventryList.Count > 0)
            {
                foreach (GameObject go in _InventryList)
                {
                    WeaponGun.WeaponGunSaveData weaponGunData = getGunSaveData(go);
                    if (weaponGunData != null)
                    {
                        foreach (WeaponGun.BulletInfo bullet in weaponGunData.BulletInfoList)
                        {
                            if (bullet.bulletItemDataID == itemDataId)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            if (includeItemBox)
            {
                if (ItemBoxData.isExistWeaponSpecifyBullet(itemDataId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the raw item data ID (switcher disabled) to find stacks, then drains the smallest
        /// stacks first. Example: stacks of 3 and 5, reduce 4: the 3 drops to 0 and is lost, 1
        /// remains, the 5 becomes 4, and the method returns true. If the held total is less than
        /// reduceNum, every matching stack is emptied and false is returned.
        /// </summary>
        public bool reduceItem(string itemID, int reduceNum, bool isReopenInventory = true)
        {
            List<Item> items = findItems(itemID, false);
            GameObject inventory = GameObject;
            if (items == null)
            {
                return false;
            }

            if (items.Count == 0)
            {
                return false;
            }

            if (items.Count > 1)
            {
                // Ascending order so that small partial stacks are used up and removed before
                // larger ones are touched.
                items.Sort(itemStackNumSortAscendingOrder);
            }
            foreach (Item item in items)
            {
                int stackNum = item.ItemStackNum;
                int reduceStackNum = Math.Min(stackNum, reduceNum);
                stackNum -= reduceStackNum;
                item.ItemStackNum = stackNum;
                // A stack that reaches zero is handed to lostItem with this inventory's
                // GameObject; the inventory menu is asked to reopen so the vanished entry
                // disappears.
                if (stackNum == 0)
                {
                    item.lostItem(inventory);
                    if (isReopenInventory)
                    {
                        reOpenRequestInventoryMenu();
                    }
                }

                reduceNum -= reduceStackNum;
                // Checked after each stack, so a request of 0 returns true after the first stack
                // without changing any count.
                if (reduceNum == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only flags an open InventoryMenu under the "Chapter" holder for reopening; nothing
        /// happens when the menu is closed or not found.
        /// </summary>
        private void reOpenRequestInventoryMenu()
        {
            InventoryMenu invenMenu =
                MenuManager.getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (invenMenu != null && invenMenu.IsOpen)
            {
                invenMenu.ReOpenRequest = true;
            }
        }

        public Weapon findWeponFromBulletItemID(Item item)
        {
            return findWeponFromBulletItemID(item.ItemDataID);
        }

        /// <summary>
        /// Returns the Weapon on the first held object whose WeaponGun uses this bullet ID, or
        /// null. Null entries and objects without WeaponGun are skipped, so only guns can match.
        /// </summary>
        public Weapon findWeponFromBulletItemID(string itemID)
        {
            GameObject finGameObj = _InventryList.Find(e =>
                {
                    if (e == null)
                    {
                        return false;
                    }
                    WeaponGun weaponGun = e.getComponent<WeaponGun>();
                    if (weaponGun == null)
                    {
                        return false;
                    }
                    return weaponGun.bulletItemDataID == itemID;
                });

            Weapon retObj = null;
            if (finGameObj)
            {
                retObj = finGameObj.getComponent<Weapon>();
            }

            return retObj;
        }

        public bool isHaveWeponFromBulletItemID(Item item)
        {
            return isHaveWeponFromBulletItemID(item.ItemDataID);
        }

        public bool isHaveWeponFromBulletItemID(string itemID)
        {
            return findWeponFromBulletItemID(itemID) != null;
        }

        /// <summary>
        /// Looks only at the Weapon category; StackWeapon items do not count here.
        /// </summary>
        public bool isHaveWeapon()
        {
            foreach (GameObject it in _InventryList)
            {
                Item itemComp = it.getComponent<Item>();
                if (itemComp == null)
                {
                    continue;
                }
                if (itemComp.ItemData.Category == Item.ItemCategoryType.Weapon)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Comparison for List.Sort, smallest stack first; reduceItem uses it so that small stacks
        /// are consumed first.
        /// </summary>
        public static int itemStackNumSortAscendingOrder(Item itemA, Item itemB)
        {
            int itemStackNumA = itemA.getStackNum();
            int itemStackNumB = itemB.getStackNum();
            if (itemStackNumA < itemStackNumB)
                return -1;
            if (itemStackNumA == itemStackNumB)
                return 0;
            return 1;
        }
        /// <summary>
        /// Reverse of the comparison above, largest stack first; togetherStack uses it to top up
        /// the fullest stacks first.
        /// </summary>
        public static int itemStackNumSortDescendingOrder(Item itemA, Item itemB)
        {
            int itemStackNumA = itemA.getStackNum();
            int itemStackNumB = itemB.getStackNum();
            if (itemStackNumA > itemStackNumB)
                return -1;
            if (itemStackNumA == itemStackNumB)
                return 0;
            return 1;
        }

        /// <summary>
        /// Linear search by SaveGUID; returns the first match or null.
        /// </summary>
        public Item findItemGUID(Guid itemGUID)
        {
            Item result = null;
            List<Item> items = findItems<Item>();
            foreach (Item item in items)
            {
                if (item.SaveGUID == itemGUID)
                {
                    result = item;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Parents the object under this inventory's transform and, by default, deactivates it, so
        /// held items stay in the hierarchy but are not drawn. The Item, if present, is told about
        /// the insertion after it is in the list.
        /// </summary>
        public void AddList(GameObject obj, bool isDrawOff = true)
        {
            _InventryList.Add(obj);
            obj.Transform.Parent = GameObject.Transform;
            if (isDrawOff)
            {
                Util.setActive(obj, false);
            }
            Item item = obj.getComponent<Item>();
            if (item)
            {
                item.notifyInsertInventory(this);
            }
        }

        /// <summary>
        /// Takes the object out of the list and its Item out of the slot manager but does not
        /// destroy or reparent it; callers such as RemoveListAll destroy it themselves.
        /// </summary>
        public void RemoveList(GameObject obj)
        {
            _InventryList.Remove(obj);
            Item item = obj.getComponent<Item>();
            ItemSlotManager.remove(item);
        }

        public void RemoveListAll()
        {
            // Copies the list first, because RemoveList edits _InventryList and changing a List<T>
            // while enumerating it makes the enumerator throw.
            List<GameObject> removeObjs = new List<GameObject>();
            foreach (GameObject go in _InventryList)
            {
                removeObjs.Add(go);
            }
            foreach (GameObject removeObj in removeObjs)
            {
                RemoveList(removeObj);
                GameObject.destroy(removeObj);
            }
        }

        public AddItemResult addItem(Item item, out GameObject inventoryInItemGameObj)
        {
            return addItem(item, out inventoryInItemGameObj, false);
        }

        public AddItemResult addItem(Item item, out GameObject inventoryInItemGameObj, bool isReopenInventory)
        {
            List<GameObject> stackTogetherGameObj;
            return addItem(item, out inventoryInItemGameObj, isReopenInventory, out stackTogetherGameObj);
        }

        /// <summary>
        /// The public add path: the slot search type comes from the item's category, merging is
        /// allowed and a new inventory instance is made from the item. The combine tutorial is
        /// offered unless the result is LimitOver or NoPut.
        /// </summary>
        public AddItemResult addItem(Item item, out GameObject inventoryInItemGameObj, bool isReopenInventory,
            out List<GameObject> stackTogetherGameObj)
        {
            ItemSlotData.FindSlotType findSlotType = getFindSlotType(item.ItemData);
            AddItemResult result = addItemInternal(item, "", 0, false, false, true, out inventoryInItemGameObj,
                out stackTogetherGameObj, findSlotType);
            if (result != AddItemResult.LimitOver && result != AddItemResult.NoPut)
            {
                SingletonBehavior<UITutorialManager>.Instance.dispTutorialCombineItem(this);
            }

            if (isReopenInventory)
            {
                reOpenRequestInventoryMenu();
            }

            return result;
        }

        /// <summary>
        /// Counts only full success; IntegrationAndNoPut, where part of the count merged but the
        /// rest did not fit, is not a success here, though isCanAddFromAddItemResult accepts it.
        /// </summary>
        public static bool isSuccessAddItemResult(AddItemResult res)
        {
            return res == AddItemResult.Put || res == AddItemResult.Integration;
        }

        /// <summary>
        /// Reads the "ItemGot_Flag" user-variable table; a missing table or variable reads as not
        /// yet obtained.
        /// </summary>
        public bool getItemGotFlag(string itemID)
        {
            via.userdata.UserVariables userVariablesIgFlag = via.userdata.GlobalUserData.VariablesHub.findUserVariables("ItemGot_Flag");
            if (userVariablesIgFlag == null)
            {
                return false;
            }

            via.userdata.Variable itemFlag = userVariablesIgFlag.findVariable(itemID);
            if (itemFlag == null)
            {
                return false;
            }

            return itemFlag.Bool;
        }

        /// <summary>
        /// Weapons and stack weapons search slots normally; every other category, and a null
        /// ItemData, uses the low-priority shortcut search, except that null maps to Normal.
        /// </summary>
        private ItemSlotData.FindSlotType getFindSlotType(ItemData itemData)
        {
            if (itemData == null)
            {
                return ItemSlotData.FindSlotType.Normal;
            }

            Item.ItemCategoryType category = itemData.Category;
            if (category == Item.ItemCategoryType.Weapon || category == Item.ItemCategoryType.StackWeapon)
            {
                return ItemSlotData.FindSlotType.Normal;
            }
            return ItemSlotData.FindSlotType.LowPriorityShortcut;
        }


        /// <summary>
        /// Runs addItemInternal in test mode, so it reports the result without touching stacks,
        /// slots, flags or the scene; the slot search type is always LowPriorityShortcut here.
        /// </summary>
        public AddItemResult isAddItem(Item item)
        {
            GameObject inventoryInItemGameObj;
            List<GameObject> stackTogetherGameObj;
            return addItemInternal(item, "", 0, true, false, true, out inventoryInItemGameObj, out stackTogetherGameObj,
                ItemSlotData.FindSlotType.LowPriorityShortcut);
        }

        /// <summary>
        /// Test-only check by ID and count without an Item instance; ItemData is looked up through
        /// ItemManager inside addItemInternal.
        /// </summary>
        public AddItemResult isAddItem(string itemDataId, int stackNum)
        {
            GameObject inventoryInItemGameObj;
            List<GameObject> stackTogetherGameObj;
            return addItemInternal(null, itemDataId, stackNum, true, false, true, out inventoryInItemGameObj,
                out stackTogetherGameObj, ItemSlotData.FindSlotType.LowPriorityShortcut);
        }

        public bool isCanAddItem(Item item)
        {
            AddItemResult addItemResult = isAddItem(item);
            return isCanAddFromAddItemResult(addItemResult);
        }

        public bool isCanAddItem(string itemDataId, int stackNum)
        {
            AddItemResult addItemResult = isAddItem(itemDataId, stackNum);
            return isCanAddFromAddItemResult(addItemResult);
        }

        /// <summary>
        /// Any result that moves at least some of the count into the inventory counts as addable,
        /// including a partial merge that leaves a remainder outside.
        /// </summary>
        private bool isCanAddFromAddItemResult(AddItemResult addItemResult)
        {
            switch (addItemResult)
            {
                case AddItemResult.Put:
                case AddItemResult.Integration:
                case AddItemResult.IntegrationAndNoPut:
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// Bypasses the merge and capacity checks of addItemInternal and places the item straight
        /// into the given slot, the same path that save-data loading uses.
        /// </summary>
        public void addItemSpecifySlot(Item addItem, int slotNo)
        {
            addItemSaveDataLoad(addItem, slotNo);
        }

        /// <summary>
        /// Unequips only after removal, and only when the item's Weapon reports it is equipped.
        /// </summary>
        public void removeItem(Item item)
        {
            RemoveList(item.GameObject);

            if (isEquipItem(item))
            {
                removeEquip();
            }
        }

        public bool isHaveWeaponSpecifyBullet(string bulletItemDataID)
        {
            return true;
        }

        /// <summary>
        /// Only the listed IDs have an effect. Both eye-drop IDs start the same effect, and Herb
        /// heals 200 only when health is below full. On success, the use is counted in telemetry if
        /// present and one unit is consumed with a menu reopen; otherwise false is returned and
        /// nothing is consumed.
        /// </summary>
        public bool interimItemUse(string itemDataID)
        {
            bool res = false;
            switch (itemDataID)
            {
                case "EyeDrops":
                    SingletonBehavior<GameManager>.Instance.megusuriStart(false);
                    res = true;
                    break;

                case "EyeDropsL":
                    SingletonBehavior<GameManager>.Instance.megusuriStart(false);
                    res = true;
                    break;

                case "Herb":
                    if (PlayerStatus.normalizedHealth < 1.0f)
                    {
                        PlayerOrder.recoveryHealth(200);
                        res = true;
                    }
                    break;
            }

            if (res)
            {
                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountUsedItem(itemDataID);
                }

                reduceItem(itemDataID, 1, true);
            }

            return res;
        }

        /// <summary>
        /// Clears every quick-slot entry to null; doAwake calls it so that the slots start empty.
        /// </summary>
        public void resetQuickSlot()
        {
            for (int i = 0; i < QuickSlotData.Datas.Length; ++i)
            {
                QuickSlotData.Datas[i] = null;
            }
        }

        public void applyQuickSlot()
        {
            if (ItemSlotManager == null)
            {
                return;
            }
            ItemSlotManager.applyQuickSlot();
        }

        /// <summary>
        /// Slot numbers at or past the end of the quick-slot array return false and change nothing.
        /// </summary>
        public bool setQuickSlot(int slotno, GameObject gobj)
        {
            if (slotno >= QuickSlotData.Datas.Length)
            {
                return false;
            }

            QuickSlotData.Datas[slotno] = gobj;

            return true;
        }

        public GameObject getQuickSlotGameObj(InventoryManager.QuickEquipSlotNo slotNo)
        {
            return QuickSlotData.getGameObj(slotNo);
        }

        public Item getQuickSlotItem(InventoryManager.QuickEquipSlotNo slotNo)
        {
            return QuickSlotData.getItem(slotNo);
        }

        /// <summary>
        /// Tries the remedy IDs in array order, so the S variant is preferred over M and M over L.
        /// It returns the first held item of the first ID found.
        /// </summary>
        public Item findQuickUseItem()
        {
            for (int i = 0; i < _QuickUseItemIds.Length; i++)
            {
                List<Item> items = findItems(_QuickUseItemIds[i]);
                if (items == null || items.Count == 0)
                {
                    continue;
                }

                return items[0];
            }

            return null;
        }

        /// <summary>
        /// Besides the items, captures the extend level, the equipped weapon ID ("" when no player
        /// status is found), box contents and the MapManager's flags, enabled rooms and door and
        /// object tables.
        /// </summary>
        public InventorySaveData getSaveData()
        {
            InventorySaveData saveData = new InventorySaveData();
            saveData.InventoryExtendLv = ExtendLv;

            foreach (GameObject item in _InventryList)
            {
                saveData.addItem(item);
            }

            IPlayerStatus status = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            if (status != null)
            {
                saveData.EquipItemID = status.equipWeaponItemDataID;
            }
            else
            {
                saveData.EquipItemID = "";
            }

            if (ItemBoxData != null)
            {
                ItemBoxData.Items.ForEach(e =>
                {
                    saveData.addItemBoxItem(e);
                });
            }

            saveData.MapFlags = SingletonBehavior<MapManager>.Instance.MapFlags;
            saveData.EnabledRoomIds = SingletonBehavior<MapManager>.Instance.EnabledRoomIds;
            saveData.MapDoorDataDicList.convertDictionaryToList(SingletonBehavior<MapManager>.Instance.MapDoorDataList);
            saveData.MapObjectDataDicList.convertDictionaryToList(
                SingletonBehavior<MapManager>.Instance.MapObjectDataList);
            saveData.MapExObjectDataDicList.convertDictionaryToList(
                SingletonBehavior<MapManager>.Instance.MapExObjectDataList);

            return saveData;
        }

        /// <summary>
        /// Clears and destroys current items before the extend level rebuilds the slot manager, so
        /// saved slot numbers are applied to a manager of the saved size.
        /// </summary>
        public void setSaveData(InventorySaveData saveData)
        {
            RemoveListAll();
            setExtendLv(saveData.InventoryExtendLv);

            foreach (InventoryItemInfo itemInfo in saveData.Items)
            {
                // Save entries with the EthanLeg ID are skipped and never restored; entries whose
                // instance cannot be created are also dropped.
                if (itemInfo.ItemDataID == ItemID.EthanLeg.ToString())
                {
                    continue;
                }
                GameObject itemGameObj = itemInfo.createInstance(GameObject);
                if (itemGameObj == null)
                {
                    continue;
                }
                Item item = itemGameObj.getComponent<Item>();
                addItemSaveDataLoad(item, itemInfo.SlotNo);
            }

            // Equipping happens only after all items are back, because equipWeapon searches the
            // rebuilt list for the saved ID.
            if (!string.IsNullOrEmpty(saveData.EquipItemID))
            {
                equipWeapon(saveData.EquipItemID);
            }

            // The box is emptied and refilled only when it exists; map state is restored last from
            // the same save data.
            if (ItemBoxData != null)
            {
                ItemBoxData.clearItems();
                saveData.ItemBoxItems.ForEach(itemInfo =>
                {
                    ItemBoxData.addItem(itemInfo.ItemDataID, itemInfo.Num, itemInfo.WeaponGunSaveData);
                });
            }

            setMapSaveData(saveData);
        }

        public ItemBoxData duplicateItemBoxData()
        {
            ItemBoxData copiedData = ItemBoxData.duplicate();

            return copiedData;
        }

        /// <summary>
        /// Trial run on a copy of the box, so the real box is untouched whatever the outcome; false
        /// when the copy could not be made.
        /// </summary>
        public bool canAddItemIntoItemBox(InventorySaveData saveData, Func<string, bool> checker = null)
        {
            ItemBoxData data = duplicateItemBoxData();
            if (data == null)
            {
                return false;
            }

            return addItems(data, saveData, checker);
        }

        /// <summary>
        /// Same additions applied to the real box; on failure, items added before the failing one
        /// stay in it.
        /// </summary>
        public bool tryAddItemIntoItemBox(InventorySaveData saveData, Func<string, bool> checker = null)
        {
            return addItems(ItemBoxData, saveData, checker);
        }

        /// <summary>
        /// A null save resets MapManager to new data instead of copying fields.
        /// </summary>
        public void setMapSaveData(InventorySaveData saveData)
        {
            if (saveData == null)
            {
                SingletonBehavior<MapManager>.Instance.setNewData();
                return;
            }

            SingletonBehavior<MapManager>.Instance.MapFlags = saveData.MapFlags;
            SingletonBehavior<MapManager>.Instance.EnabledRoomIds = saveData.EnabledRoomIds;
            SingletonBehavior<MapManager>.Instance.MapDoorDataList =
                saveData.MapDoorDataDicList.convertListToDictionary();
            SingletonBehavior<MapManager>.Instance.MapObjectDataList =
                saveData.MapObjectDataDicList.convertListToDictionary();
            SingletonBehavior<MapManager>.Instance.MapExObjectDataList =
                saveData.MapExObjectDataDicList.convertListToDictionary();
        }

        /// <summary>
        /// Equips the first held item with the ID by asking the player's order component to use it;
        /// does nothing if the item is not held or there is no order component.
        /// </summary>
        private void equipWeapon(string itemDataID)
        {
            List<Item> items = findItems(itemDataID);
            if (items == null || items.Count == 0)
            {
                return;
            }

            IPlayerOrder order = Util.getCharacterOrder<IPlayerOrder>(GameObject);
            if (order == null)
            {
                return;
            }

            order.requestUseItem(items[0], false);
        }

        /// <summary>
        /// Creates the search resource and the item box before anything queries them. Setting
        /// DebugEquipStatus here makes findItems return nothing until doStart finishes the debug
        /// equip.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            _SearchResource = new DetailSearchResource(this);
            ItemBoxData = new ItemBoxData();

            resetQuickSlot();

            if (IsDebugEquipWeapon)
            {
                DebugEquipStatus = 1;
            }

            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(GameObject);
        }

        /// <summary>
        /// Map data is cleared before the slot manager is built. In debug mode, each equipped
        /// weapon that carries an Item is added through the normal add path, and the status is then
        /// reset to 0 so lookups work again.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            //インベントリ開始時にフィールドマップ情報を初期化
            SingletonBehavior<MapManager>.Instance.dataClear();

            setupItemSlotManager(ExtendLv);
            if (IsDebugEquipWeapon)
            {
                EquipManager equipManager = GameObject.getComponent<EquipManager>();
                if (equipManager != null)
                {
                    foreach (Weapon weapon in equipManager.EquipWeaponList)
                    {
                        Item itemOnWeapon = weapon.GameObject.getComponent<Item>();
                        if (itemOnWeapon == null)
                        {
                            continue;
                        }

                        GameObject addGameObj;
                        addItem(itemOnWeapon, out addGameObj);
                    }
                }

                Interlocked.Exchange(ref DebugEquipStatus, 0);
            }
        }

        /// <summary>
        /// Unloads and drops the search resource and clears the cached player interfaces, so later
        /// calls that use them will find null.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (_SearchResource != null)
            {
                _SearchResource.unloadResource();
                _SearchResource = null;
            }
            PlayerStatus = null;
            PlayerOrder = null;
        }

        /// <summary>
        /// Advances the search resource on each update while it exists.
        /// </summary>
        public override void update()
        {
            if (_SearchResource != null)
            {
                _SearchResource.update();
            }
        }

        /// <summary>
        /// Returns gun save data only for an object with a WeaponGun whose data exists and reports
        /// IsValid; otherwise null.
        /// </summary>
        private WeaponGun.WeaponGunSaveData getGunSaveData(GameObject gameObj)
        {
            if (gameObj == null)
            {
                return null;
            }

            WeaponGun weaponGun = gameObj.getComponent<WeaponGun>();
            if (weaponGun == null)
            {
                return null;
            }

            WeaponGun.WeaponGunSaveData weaponGunData = weaponGun.getWeaponGunSaveData();
            if (weaponGunData == null || !weaponGunData.IsValid)
            {
                return null;
            }

            return weaponGunData;
        }

        /// <summary>
        /// Adds carried items, then box items, from the save into the given box, skipping IDs the
        /// checker rejects. It stops at the first add that fails and returns false; a null checker
        /// accepts everything.
        /// </summary>
        private bool addItems(ItemBoxData itemBoxData, InventorySaveData saveData, Func<string, bool> checker = null)
        {
            foreach (InventoryItemInfo saveItem in saveData.Items)
            {
                if (checker != null && !checker(saveItem.ItemDataID))
                {
                    continue;
                }

                if (!itemBoxData.addItem(saveItem.ItemDataID, saveItem.Num, saveItem.WeaponGunSaveData))
                {
                    return false;
                }
            }

            foreach (InventoryItemInfo saveItem in saveData.ItemBoxItems)
            {
                if (checker != null && !checker(saveItem.ItemDataID))
                {
                    continue;
                }

                if (!itemBoxData.addItem(saveItem.ItemDataID, saveItem.Num, saveItem.WeaponGunSaveData))
                {
                    return false;
                }
            }

            return true;
        }

        // Lv.に応じて所持数(スロット数)を調整
        private void setupItemSlotManager(ExtendLvDef extendLv)
        {
            int itemSlotNum = getItemSlotNum(extendLv);
            ItemSlotManager = new ItemSlotManager();
            ItemSlotManager.setup(this, itemSlotNum);

            InventoryMenu invenMenu =
                MenuManager.getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (invenMenu != null && invenMenu.IsOpen)
            {
                invenMenu.ReOpenRequest = true;
            }
        }

        /// <summary>
        /// Indexes the slot table by the enum's integer value, so a value outside 0 to 2 would be
        /// out of range.
        /// </summary>
        private int getItemSlotNum(ExtendLvDef extendLv)
        {
            return _ExtendLv2SlotNum[(int)extendLv];
        }

        /// <summary>
        /// Pours the incoming count into held stacks of the same ID, largest first, skipping the
        /// incoming item itself. Example: max 10, held 8 and 3, adding 6: the 8 takes 2, the 3
        /// takes 4, and remainNum ends at 0. It returns true if any stack had room. In test mode,
        /// the counts and the list are computed but no stack is changed.
        /// </summary>
        public bool togetherStack(Item item, string itemDataId, int stackNum, bool isTestOnly, out int remainNum,
            out List<GameObject> togetherGameObjs)
        {
            if (item != null)
            {
                itemDataId = item.ItemDataID;
                stackNum = item.ItemStackNum;
            }
            togetherGameObjs = new List<GameObject>();

            List<Item> items = findItems(itemDataId);

            remainNum = stackNum;
            // With no matching stacks, remainNum is the full count and nothing merges.
            if (items == null)
            {
                return false;
            }

            if (items.Count > 1)
            {
                items.Sort(itemStackNumSortDescendingOrder);
            }

            bool result = false;
            foreach (Item it in items)
            {
                if (item != null && it == item)
                {
                    continue;
                }

                int canIntegrationNum = it.getMaxStackNum() - it.getStackNum();
                if (canIntegrationNum > 0)
                {
                    int integrationNum = math.min(canIntegrationNum, remainNum);
                    if (!isTestOnly)
                    {
                        it.ItemStackNum += integrationNum;
                    }
                    togetherGameObjs.Add(it.GameObject);
                    remainNum -= integrationNum;
                    result = true;
                }

                if (remainNum == 0)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Order matters here: the got flag is set, a map item only sets a map flag and returns
        /// Put, a weapon is checked against its limit and anything else merges into stacks first.
        /// After that, a fully merged item is hidden, the slot capacity is checked for the
        /// remainder, and only then is an inventory object created and given a slot. In test mode
        /// each step computes the result without changing state.
        /// </summary>
        private AddItemResult addItemInternal(Item item, string itemDataId, int itemStackNum, bool isTestOnly,
            bool isNoIntegrate, bool isCreateNewInstance, out GameObject inventoryInItemGameObj,
            out List<GameObject> stackTogetherGameObjs, ItemSlotData.FindSlotType findSlotType, int specifySlot = -1)
        {
            inventoryInItemGameObj = null;
            stackTogetherGameObjs = new List<GameObject>();

            if (!isTestOnly)
            {
                SingletonBehavior<ItemManager>.Instance.setItemGotFlag(item.ItemData.ItemDataID);
            }

            // A map item is never stored: it sets its map flag, leaves the scene and always
            // reports Put, even in test mode.
            ItemMap itemMap = item as ItemMap;
            if (itemMap != null)
            {
                if (!isTestOnly)
                {
                    SingletonBehavior<MapManager>.Instance.setMapFlag(itemMap.MapType);
                    item.disableFromScene();
                    SingletonBehavior<UITutorialManager>.Instance.dispTutorialGetFirstMap();
                }

                return AddItemResult.Put;
            }

            // Without an Item only test mode can continue, so the ID and count parameters are used
            // only for checks.
            if (item == null && !isTestOnly)
            {
                debug.errorLine("itemビヘイビアが無い状態でアイテムを追加しようとしました。" +
                    "itemビヘイビアが無い場合は、テストのみ可能です。");
                return AddItemResult.NoPut;
            }

            if (item != null)
            {
                itemDataId = item.ItemDataID;
                itemStackNum = item.ItemStackNum;
            }
            // With no Item, the data comes from ItemManager by ID, so the ID must be known to it.
            ItemData itemData = item != null ? item.ItemData : SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId);

            int remainNum = itemStackNum;

            bool isBeTogetherStack = false;

            List<Item> items = findItems(itemDataId);
            // Weapons never stack. When at least one copy is held and the held count is greater
            // than or equal to MaxStackNum, the add is refused. For example, MaxStackNum 1 with 1
            // copy held gives LimitOver.
            if (itemData.Category == Item.ItemCategoryType.Weapon)
            {
                if (items != null && items.Count >= itemData.MaxStackNum)
                {
                    return AddItemResult.LimitOver;
                }
            }
            else
            {
                if (isNoIntegrate == false && items != null)
                {
                    // 合体
                    isBeTogetherStack = togetherStack(item, itemDataId, itemStackNum, isTestOnly, out remainNum,
                        out stackTogetherGameObjs);
                }
            }

            // The incoming item keeps only what did not merge; with no merge, remainNum still
            // equals its original count.
            if (!isTestOnly)
            {
                item.ItemStackNum = remainNum;
            }

            // 完全に合体出来た場合
            if (remainNum == 0)
            {
                if (!isTestOnly)
                {
                    // 元はインベントリのリストに登録しないので、シーンから非表示
                    item.disableFromScene();
                }

                return AddItemResult.Integration;
            }

            //最後に合体している場合はこの処理に入らない
            if (ItemSlotManager.isCanAdd(itemDataId) == false)
            {
                if (isBeTogetherStack)
                {
                    if (!isTestOnly)
                    {
                        if (isCreateNewInstance)
                        {
                            // 残りのアイテムを元に戻している
                            item.ItemStackNum = remainNum;
                        }
                    }

                    return AddItemResult.IntegrationAndNoPut;
                }

                return AddItemResult.NoPut;
            }

            // With isCreateNewInstance, the scene item is hidden and a fresh copy built from its
            // state becomes the inventory object. Otherwise the scene object itself is moved into
            // the inventory state.
            if (!isTestOnly)
            {
                if (isCreateNewInstance)
                {
                    item.disableFromScene();
                    InventoryItemInfo info = new InventoryItemInfo(item);
                    inventoryInItemGameObj = info.createInstance(GameObject);
                }
                else
                {
                    item.changeStateInventoryIn(GameObject);
                    inventoryInItemGameObj = item.GameObject;
                }
                if (inventoryInItemGameObj == null)
                {
                    return AddItemResult.NoPut;
                }
                AddList(inventoryInItemGameObj);
                Item itemComp = inventoryInItemGameObj.getComponent<Item>();
                // -1 means no slot was requested, so the slot manager searches with findSlotType;
                // any other value places the item in that slot.
                if (specifySlot == -1)
                {
                    ItemSlotManager.add(itemComp, findSlotType);
                }
                else
                {
                    ItemSlotManager.add(itemComp, specifySlot);
                }
            }

            return AddItemResult.Put;
        }

        /// <summary>
        /// Skips merging and capacity checks; the slot manager must already be sized, as
        /// setSaveData ensures by calling setExtendLv first.
        /// </summary>
        private void addItemSaveDataLoad(Item addItem, int slotNo)
        {
            addItem.changeStateInventoryIn(GameObject);
            AddList(addItem.GameObject);
            ItemSlotManager.add(addItem, slotNo);
        }

        /// <summary>
        /// Only an item whose object has a Weapon reporting isEquip counts as equipped; a null item
        /// gives false.
        /// </summary>
        private bool isEquipItem(Item item)
        {
            if (item == null)
            {
                return false;
            }

            Weapon weapon = item.GameObject.getComponent<Weapon>();
            if (weapon == null)
            {
                return false;
            }

            return weapon.isEquip;
        }

        private void removeEquip()
        {
            EquipManager equipManager = GameObject.getComponent<EquipManager>();
            if (equipManager != null)
            {
                equipManager.equipWeapon(null);
            }
        }

        /// <summary>
        /// Put and Integration are full success; IntegrationAndNoPut is partial; NoPut and
        /// LimitOver add nothing.
        /// </summary>
        public enum AddItemResult
        {
            Put, // 未合体
            Integration, // 合体出来た場合で、余りがなく、新規に追加する必要がない
            IntegrationAndNoPut, // 部分的に合体出来て、残りがあるが、一杯なので入らない場合
            NoPut, // 追加出来なかった
            LimitOver // 追加できないアイテム数(数に制限があるやつ)
        }

        /// <summary>
        /// Slot counts for Lv1, Lv2 and Lv3 in enum order.
        /// </summary>
        private readonly int[] _ExtendLv2SlotNum = new int[]
        {12, 16, 20};

        /// <summary>
        /// Order sets the preference in findQuickUseItem.
        /// </summary>
        private readonly string[] _QuickUseItemIds = new string[]
        {
            "RemedyS",
            "RemedyM",
            "RemedyL",
        };

        /// <summary>
        /// Holds the inventory's child item objects; every query and stack count in this class
        /// iterates this list.
        /// </summary>
        private List<GameObject> _InventryList = new List<GameObject>();

        [DataMember]
        private ExtendLvDef _ExtendLv = ExtendLvDef.Lv1;

        private DetailSearchResource _SearchResource;

        /// <summary>
        /// When set, doStart adds the EquipManager's equipped weapons to the inventory.
        /// </summary>
        public bool IsDebugEquipWeapon = false;

        // 0で通常通り
        private int DebugEquipStatus = 0;

        private IPlayerStatus PlayerStatus;
        private IPlayerOrder PlayerOrder;

        /// <summary>
        /// Hidden from the inspector; its entries are cleared by resetQuickSlot and set by index in
        /// setQuickSlot.
        /// </summary>
        [Hide]
        public QuickSlotData QuickSlotData = new QuickSlotData();
    }
}
