/*
 * Item component that sits on a game object and tracks one pickup through its life. doAwake finds
 * its Weapon/WeaponGun and adjusts the stack count for difficulty. It also registers the item with
 * SaveDataManager and ObjectManager. doStart adds it to ObjectManager's Item group, and
 * doOnDestroy undoes those registrations. The itemsavedata record is the shared state: it holds
 * the ITEMSTATE lifecycle (scene set, dropped, in inventory, lost), which the state-change methods
 * write and getItemSaveData/setItemSaveData copy out and back in. Each lateUpdate refreshes the
 * record's update/draw flags and, every 20 calls, tries to register a map icon until it succeeds
 * or is not needed. Stack changes go through reduceNum and setStackNum, and a stack of zero ends
 * in lostItem, which removes the item from the user's inventory and destroys the object.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    [UpdateOrder(0)]
    public class Item : DoomsBehavior
    {
        /// <summary>
        /// Number of lateUpdate calls between map-icon attempts, so attempts fall on calls 20, 40,
        /// 60 and so on.
        /// </summary>
        private const int _ChkItemRoomFrame = 20;
        /// <summary>
        /// Number of failed room lookups after which _ErrorFlg is set.
        /// </summary>
        private const int _MaxItemRoomChks = 20;
        /// <summary>
        /// Failed room lookups so far; it grows only when no positive room ID was found.
        /// </summary>
        private int _ItemRoomChk;
        private int _PastFrame;
        /// <summary>
        /// Set once the failure count reaches _MaxItemRoomChks.
        /// </summary>
        private bool _ErrorFlg;
        /// <summary>
        /// Becomes true once the map icon is registered or the item needs no icon; after that
        /// addMapObject returns at once.
        /// </summary>
        private bool _RoomFlg;

        /// <summary>
        ///     セーブ用GUID。セーブデータの検索などに利用する。
        ///     フィールドにコンポーネントを置いた直後にnewして、GUIDを生成することで
        ///     一意GUIDなInstanceを保証したい。
        /// </summary>
        [InstanceGuid]
        public Guid SaveGUID;


        /// <summary>
        ///     アイテムデータ定義ID。
        /// </summary>
        [TextEnumSelectorAttribute("ItemIDNames")] //新規追加時に追記必要
        public string ItemDataID = "NoName";

        /// <summary>
        /// Choices for the editor selector on ItemDataID; the constructor fills it and it is not
        /// saved.
        /// </summary>
        [IgnoreDataMemberAttribute]
        [BrowsableAttribute(false)]
        public List<string> ItemIDNames = new List<string>(); //新規追加時に追記必要

        /// <summary>
        ///     スロット番号
        /// </summary>
        [Hide]
        public int SlotNo = -1;

        /// <summary>
        ///     アイテム個数。複数個スタックできるアイテムの場合に指定される。
        /// </summary>
        public int ItemStackNum = 1;

        /// <summary>
        /// Cached definition behind the ItemData property.
        /// </summary>
        private ItemData _ItemData;
        public ItemData ItemData
        {
            // On first access this looks the definition up in ItemManager by ItemDataID and caches
            // it. A null result is not cached, so the lookup repeats on every access. Changing
            // ItemDataID later does not refresh an already cached value.
            get
            {
                if (_ItemData == null)
                {
                    _ItemData = SingletonBehavior<ItemManager>.Instance.findItemData(ItemDataID);
                }
                return _ItemData;
            }
            set { _ItemData = value; }
        }

        /// <summary>
        /// Map room of this item; 0 means unset, so addMapObject falls back to the item data's room
        /// and then to the floor at the item's position.
        /// </summary>
        public int RoomId = 0;

        /// <summary>
        /// Set in doAwake from the object's Weapon component; null when the object has none.
        /// </summary>
        public Weapon weapon { get; private set; }

        /// <summary>
        /// weapon cast to WeaponGun; null for weapons that are not guns, which is what IsGun tests.
        /// </summary>
        public WeaponGun WeaponGun { get; private set; }

        /// <summary>
        ///   銃であるかを返します。
        /// </summary>

        public bool IsGun
        {
            get { return WeaponGun != null; }
        }


        /// <summary>
        /// When true, EasyNum/HardNum below replace ItemManager's shared difficulty rate for this
        /// item only.
        /// </summary>
        [DescriptionAttribute("デフォルトの難易度別のアイテム個数補正の設定を上書きする？")]
        [DataMemberAttribute]
        private bool _IsOverwriteDifficultItemNumSetting = false;
        [DynamicBrowsableAttribute("_IsOverwriteDifficultItemNumSetting", true)]
        [DataMemberAttribute]
        [DescriptionAttribute("上書きする難易度別のアイテム個数補正設定")]
        private DifficultItemNumRateData _DifficultItemNumSetting = new DifficultItemNumRateData();
        [Serializable]
        public class DifficultItemNumRateData
        {
            [DescriptionAttribute("EASY(-1指定で標準の個数になる)")]
            public int EasyNum = (-1);//-1指定で何もしない
            [DescriptionAttribute("HARD(-1指定で標準の個数になる)")]
            public int HardNum = (-1);//-1指定で何もしない
        }
        [Hide]
        public string LoadFolderName;

        /// <summary>
        /// Live save record carrying the item's ITEMSTATE, parent name and flags; doAwake replaces
        /// it with a fresh instance.
        /// </summary>
        private Item.ItemSaveData itemsavedata = new Item.ItemSaveData();

        private ItemParamSwitcher _ItemParamSwitcher;

        /// <summary>
        /// Starts with an empty handler, so invoking it needs no null check;
        /// registerInsertInventoryProcess adds to it.
        /// </summary>
        private event Action<Inventory> InsertInventoryHandler = (param0) => { };

        /// <summary>
        /// Fills ItemIDNames with the ItemID names followed by the WeaponID names, so the editor
        /// can pick either kind.
        /// </summary>
        public Item()
        {
            ItemIDNames.AddRange(Enum.GetNames(typeof(ItemID)));
            ItemIDNames.AddRange(Enum.GetNames(typeof(WeaponID)));
        }
        protected override void doAwake()
        {
            base.doAwake();

            //撃てるかどうかをWeaponGunでチェックしてGunかどうかを判定
            weapon = GameObject.getComponent<Weapon>();
            WeaponGun = weapon as WeaponGun;

            // Optional component; when present, getItemDataId reports the switched ID instead of
            // ItemDataID.
            _ItemParamSwitcher = GameObject.getComponent<ItemParamSwitcher>();

            //難易度別の個数補正
            ItemStackNum = getNumApplyDefficultyNumRate(ItemStackNum);

            if (GameObject.Folder != null)
            {
                LoadFolderName = GameObject.Folder.Path;
            }
            // The record is recreated after the count correction, so whatever the earlier instance
            // held is dropped. It is then handed to SaveDataManager, and its update/draw flags are
            // taken from the object's current state.
            itemsavedata = new ItemSaveData();
            SingletonBehavior<SaveDataManager>.Instance.setSaveDataItem(this);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.Item, this);

            itemsavedata.IsUpdate = GameManager.getUpdateSelf(GameObject);
            itemsavedata.IsDraw = GameObject.DrawSelf;

        }

        /// <summary>
        /// initData does nothing when GameManager.IsStopItemInit is set; otherwise it only
        /// recreates a missing save record.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            SingletonBehavior<ObjectManager>.Instance.addManagedObject(Group.Item, GameObject);
            initData();
        }
        /// <summary>
        /// Each manager call is guarded by a null check on its singleton, so destruction goes on
        /// even when a manager instance is absent.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (SingletonBehavior<SaveDataManager>.Instance != null)
            {
                SingletonBehavior<SaveDataManager>.Instance.getSaveDataItem(this);
            }
            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                SingletonBehavior<ObjectManager>.Instance.removeManagedObject(Group.Item, GameObject);
            }
            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.Item, this);
            }
        }

        /// <summary>
        /// The flags are copied every frame so the record follows the object even when something
        /// else shows or hides it. The map registration step runs afterwards.
        /// </summary>
        public override void lateUpdate()
        {
            itemsavedata.IsUpdate = GameManager.getUpdateSelf(GameObject);
            itemsavedata.IsDraw = GameObject.DrawSelf;
            addMapObject();
        }

        /// <summary>
        /// Unlike lateUpdate, this reads GameObject.UpdateSelf directly. Once the object both
        /// updates and draws, a LOST item goes back to SCENE_SET; every other state is kept.
        /// </summary>
        public virtual void setActiveMessage()
        {
            itemsavedata.IsUpdate = GameObject.UpdateSelf;
            itemsavedata.IsDraw = GameObject.DrawSelf;
            if (itemsavedata.IsUpdate && itemsavedata.IsDraw)
            {
                if (itemsavedata.State == Item.ITEMSTATE.LOST)
                {
                    itemsavedata.State = Item.ITEMSTATE.SCENE_SET;
                }

            }
        }
        /// <summary>
        /// アイテムセーブ情報を返す
        /// </summary>
        /// <returns>アイテムのセーブデータ</returns>
        public ItemSaveData getItemSaveData()
        {
            if (itemsavedata == null)
            {
                itemsavedata = new ItemSaveData();
            }
            
            itemsavedata.SaveGUID = SaveGUID;
            itemsavedata.FolderName = LoadFolderName;
            itemsavedata.Name = GameObject.Name;
            // For a shown M37 shotgun, the saved count is the number of loaded rounds instead of
            // the stack count; setItemSaveData reads it back the same way.
            if (isDisplayShotGun())
            {
                itemsavedata.Stacknum = getLoadNum();
            }
            else
            {
                itemsavedata.Stacknum = getStackNum();
            }

            itemsavedata.ItemDataID = ItemDataID;
            itemsavedata.SlotNo = SlotNo;
            
            return itemsavedata;
        }

        private void addMapObject()
        {
            if (_RoomFlg)
            {
                return;
            }
            // The first call after failures reach the maximum only sets _ErrorFlg and skips that
            // frame.
            if (_ItemRoomChk >= _MaxItemRoomChks && _ErrorFlg == false)
            {
                _ErrorFlg = true;
                return;
            }

            // The pre-increment means the first check happens on call 20, not call 0.
            if (0 == (++_PastFrame % _ChkItemRoomFrame))
            {
                ItemData itemdata = SingletonBehavior<ItemManager>.Instance.findItemData(ItemDataID);
                // Missing data or an icon frame number below 1 means the item has no map icon, and
                // _RoomFlg stops further tries.
                if (itemdata == null || itemdata.UISetting.MapIconFrameNo < 1)
                {
                    _RoomFlg = true;
                    return;
                }
                MapObjectData mapObjData = new MapObjectData();
                vec3 pos = GameObject.Transform.Position;
                mapObjData.Position = pos;
                mapObjData.ItemDataID = ItemDataID;
                mapObjData.SaveGUID = SaveGUID;
                mapObjData.MapItemFrameNo = itemdata.UISetting.MapIconFrameNo;
                // Entries start with Enable set to false; setMapObjectState passes later state
                // changes to MapManager keyed by SaveGUID.
                mapObjData.Enable = false;
                // Room priority is RoomId, then UISetting.RoomID, then the floor under the
                // position. For example, RoomId 0 with UISetting.RoomID 5 gives 5. When both are
                // 0, the floor lookup runs, and a non-zero result is logged as an error so the ID
                // can be set on the item.
                if (RoomId != 0)
                {
                    mapObjData.RoomID = (uint)RoomId;
                }
                else if (itemdata.UISetting.RoomID != 0)
                {
                    mapObjData.RoomID = (uint)itemdata.UISetting.RoomID;
                }
                else
                {
                    mapObjData.RoomID = DranodexUtil.getFloorUniqueId(pos);
                    if (mapObjData.RoomID != 0)
                    {
                        debug.errorLine(GameObject, "アイテム「" + this.ItemDataID + "」" + "の部屋IDが未設定です。たぶん " + mapObjData.RoomID + " なので設定してください。");
                    }
                }
                
                // A positive room is registered exactly once; otherwise the failure is counted and
                // the lookup runs again 20 calls later.
                if (mapObjData.RoomID > 0)
                {
                    SingletonBehavior<MapManager>.Instance.addMapObject(mapObjData);
                    _RoomFlg = true;
                }
                else
                {
                    _ItemRoomChk++;
                }
            }
        }
        public void setMapObjectState(MapManager.MapObjectState flag)
        {
            SingletonBehavior<MapManager>.Instance.ChangeObjectState(SaveGUID, flag);
        }
        /// <summary>
        /// アイテムの情報を読み込む
        /// </summary>
        /// <param name="savedata">読み込みデータ</param>
        /// <param name="isSaveDataLoad">プレイ中データからのロード(SaveDataManager、もしくはLoadからの呼び出し)ならtrue</param>
        public void setItemSaveData(ItemSaveData savedata, bool isSaveDataLoad)
        {
            // The saved update/draw flags are applied to the object before anything else.
            GameManager.setUpdateSelf(GameObject, savedata.IsUpdate);
            GameObject.DrawSelf = savedata.IsDraw;

            GameObject.Name = savedata.Name;
            itemsavedata.State = savedata.State;
            // This check uses the state just loaded but still the ItemDataID held before the saved
            // one is assigned below.
            if (isDisplayShotGun())
            {
                this.WeaponGun.setBulletDisplayShotGun(savedata.Stacknum);
            }
            else
            {
                // setStackNum caps the value at the max stack of the current ItemData.
                setStackNum(savedata.Stacknum);
            }
            ItemDataID = savedata.ItemDataID;
            SlotNo = savedata.SlotNo;
            // A loaded LOST item keeps its object but has its colliders disabled.
            if (itemsavedata.State == Item.ITEMSTATE.LOST)
            {
                Colliders cols = GameObject.getComponent<Colliders>();
                if (cols != null)
                {
                    cols.Enabled = false;
                }
            }
        }

        /// <summary>
        /// True only for a WeaponGun whose ItemDataID is exactly "Shotgun_M37", whose state is LOST
        /// or SCENE_SET, and whose object is drawn.
        /// </summary>
        bool isDisplayShotGun()
        {
            if (this.WeaponGun != null && this.ItemDataID == "Shotgun_M37")
            {
                if (itemsavedata.State == Item.ITEMSTATE.LOST || itemsavedata.State == ITEMSTATE.SCENE_SET)
                {
                    if (GameObject.DrawSelf)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        void initData()
        {
            if (GameManager.IsStopItemInit)
            {
                return;
            }
            else if (itemsavedata == null)
            {
                itemsavedata = new ItemSaveData();
            }
        }
        /// <summary>
        /// Flat record copied into and out of the save system; SaveGUID and ItemDataID identify the
        /// item when it is restored.
        /// </summary>
        public class ItemSaveData : ICloneable
        {
            public Guid SaveGUID;
            public string Name = "";
            public ITEMSTATE State;
            public vec3 Position;
            public Quaternion Rotation;
            public string Scene = "";
            public string FolderName = "";
            public string Parentname = "";
            public int Stacknum = 1;
            public bool IsUpdate = true;
            public bool IsDraw = true;
            public string ItemDataID = "NO_SET";
            public int SlotNo = -1;
            //浅いコピーだが、現在参照型無いのでこれで大丈夫。
            public ItemSaveData Clone()
            {
                return (ItemSaveData)MemberwiseClone();
            }
            object ICloneable.Clone()
            {
                return Clone();
            }

        };

        /// <summary>
        /// アイテムの数を難易度別に補正する
        /// </summary>
        /// <param name="standardNum"> 標準の個数</param>
        /// <returns>補正個数</returns>
        private int getNumApplyDefficultyNumRate(int standardNum)
        {
            //アイテム個数上書き設定が行われている場合
            if (_IsOverwriteDifficultItemNumSetting)
            {
                // The override path needs ItemData for the upper clamp, so without it the standard
                // count is returned unchanged.
                if (ItemData == null)
                {
                    debug.errorLine(GameObject, "アイテムデータが存在していません。難易度別のアイテム個数設定が正常にされませんでした。");
                    return standardNum;
                }
                int difficultyNum;
                // When overriding is on, Easy and Hard use their own counts and Normal uses the
                // standard count. A -1 entry uses the standard count.
                switch (SingletonBehavior<GameManager>.Instance.gameDifficulty)
                {
                    case GameManager.Difficulty.Easy:
                        difficultyNum = _DifficultItemNumSetting.EasyNum;
                        break;
                    case GameManager.Difficulty.Normal:
                        difficultyNum = standardNum;//ノーマルの場合はそのまま
                        break;
                    case GameManager.Difficulty.Hard:
                        difficultyNum = _DifficultItemNumSetting.HardNum;
                        break;
                    default:
                        debug.errorLine(GameObject, "対応していない難易度の定義が設定されています。難易度別のアイテム個数設定が正常にされませんでした。");
                        difficultyNum = standardNum;
                        break;
                }
                // Example: on Easy with EasyNum -1 and a standard count of 3, the result is 3.
                // With EasyNum 0, the clamp below raises it to 1.
                if (difficultyNum == -1)
                {
                    difficultyNum = standardNum;
                }
                // The result is kept between 1 and MaxStackNum. For example, with a maximum of 10,
                // a HardNum of 15 gives 10.
                difficultyNum = math.clamp(difficultyNum, 1, ItemData.MaxStackNum);
                return difficultyNum;
            }
            //全アイテム設定(Manager設定時)で補正がかかっている場合
            else if (SingletonBehavior<ItemManager>.Instance.ItemManagerSetting.isApplyDifficultItemNumRate(ItemDataID))
            {
                return SingletonBehavior<ItemManager>.Instance.applyDifficultyItemNumRate(ItemDataID, standardNum);
            }
            else//もともとの個数をそのまま使用
            {
                return standardNum;
            }
            
        }

        /// <summary>
        /// 使用してアイテム個数を減らす(ロストチェック付き)
        /// </summary>
        /// <param name="num">減らす量</param>
        /// <returns>指定した個数を減らせていたらtrue、残数が足りなくてそこまで減らせなかった場合はfalse</returns>
        public bool reduceNum(int num, GameObject user)
        {
            // Example: with a stack of 3, reducing by 2 returns true and leaves 1. Reducing by 5
            // returns false, sets 0 and calls lostItem. user must be non-null whenever the stack
            // reaches 0, because lostItem calls its getComponent.
            bool ret;
            if (ItemStackNum >= num)
            {
                ret = true;
                ItemStackNum -= num;
            }
            else
            {
                ret = false;
                ItemStackNum = 0;
            }
            if (ItemStackNum == 0)
            {
                lostItem(user);
            }
            return ret;
        }

        /// <summary>
        /// Runs every action registered through registerInsertInventoryProcess, passing the
        /// inventory the item went into.
        /// </summary>
        public virtual void notifyInsertInventory(Inventory ownerInventory)
        {
            lock (InsertInventoryHandler)
            {
                InsertInventoryHandler(ownerInventory);
            }
        }

        /// <summary>
        /// SlotNo is reset to -1 here; setInventoryInfo is what assigns a slot.
        /// </summary>
        public void changeStateInventoryIn(GameObject user)
        {
            SlotNo = -1;
            itemsavedata.State = Item.ITEMSTATE.INVENTRY_IN;
            itemsavedata.Parentname = user.Name;
        }
        /// <summary>
        /// A dropped item (DROP_SET) becomes LOST_NOSAVE; any other state becomes LOST. The slot
        /// and parent name are cleared in both cases.
        /// </summary>
        public void changeStateLost()
        {
            SlotNo = -1;
            if (itemsavedata.State == Item.ITEMSTATE.DROP_SET)
            {
                itemsavedata.State = Item.ITEMSTATE.LOST_NOSAVE;
            }
            else
            {
                itemsavedata.State = Item.ITEMSTATE.LOST;
            }
            itemsavedata.Parentname = "";
        }

        /// <summary>
        /// Does nothing when the record is missing.
        /// </summary>
        public void setStateDropItem()
        {
            if (itemsavedata != null)
            {
                itemsavedata.State = Item.ITEMSTATE.DROP_SET;
            }
        }

        /// <summary>
        /// アイテムの現在の状態を返す
        /// </summary>
        /// <returns></returns>
        public Item.ITEMSTATE getItemState()
        {
            // A missing record reads as LOST.
            if (itemsavedata != null)
            {
                return itemsavedata.State;
            }
            else
            {
                return Item.ITEMSTATE.LOST;
            }
        }
        /// <summary>
        /// アイテムがSCENE_SET、またはDROP_SET状態かどうか返す
        /// </summary>
        /// <returns></returns>
        public bool isDropOrSceneSet()
        {
            if (itemsavedata != null)
            {
                switch (itemsavedata.State)
                {
                    case Item.ITEMSTATE.SCENE_SET:
                    case Item.ITEMSTATE.DROP_SET:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The result comes from onUseItem, which is false in this base class.
        /// </summary>
        public bool useItem(GameObject user)
        {
            return onUseItem(user);
        }

        /// <summary>
        /// False when there is no user, inventory or slot manager; otherwise the slot manager
        /// judges the current SlotNo, which is -1 when the item is not slotted.
        /// </summary>
        public bool isQuickSlot(GameObject user)
        {
            if (user == null)
            {
                return false;
            }
            var inventory = user.getComponent<Inventory>();
            if (inventory == null || inventory.ItemSlotManager == null)
            {
                return false;
            }
            return inventory.ItemSlotManager.isShortcutSlot(SlotNo);
        }

        /// <summary>
        /// Only shell, drug, material and stack-weapon items can be discarded; an item without data
        /// cannot.
        /// </summary>
        public bool isCanDiscard()
        {
            if (ItemData == null)
            {
                return false;
            }
            switch (ItemData.Category)
            {
                case ItemCategoryType.Shell:
                case ItemCategoryType.Drug:
                case ItemCategoryType.Material:
                case ItemCategoryType.StackWeapon:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only drug, map, usable key item and supply box categories are usable; an item without
        /// data is not.
        /// </summary>
        public bool isCanUse()
        {
            if (ItemData == null)
            {
                return false;
            }
            switch (ItemData.Category)
            {
                case ItemCategoryType.Drug:
                case ItemCategoryType.Map:
                case ItemCategoryType.UsableKeyItem:
                case ItemCategoryType.SupplyBox:
                    return true;
            }
            return false;
        }

        public bool isCanUSelectQuickSlot()
        {
            if (ItemData == null)
            {
                return false;
            }
            return ItemData.isSelectableQuickSlot();
        }

        /// <summary>
        ///     アイテムロスト処理
        /// </summary>
        public void lostItem(GameObject user)
        {
            // The object is hidden and its colliders disabled, the item is marked lost, removed
            // from the user's inventory if the user has one, and then destroyed.
            Util.setActive(GameObject, false);
            Colliders col = GameObject.getComponent<Colliders>();
            if (col != null)
            {
                col.Enabled = false;
            }
            changeStateLost();
            Inventory inv = user.getComponent<Inventory>();
            if (inv != null)
            {
                inv.removeItem(this);
            }
            GameObject.destroy(GameObject);
        }

        /// <summary>
        ///     シーン上からのアイテム削除
        /// </summary>
        public void disableFromScene()
        {
            // Performs the same hiding and lost marking as lostItem, but keeps the object and
            // leaves any inventory untouched.
            lock (this)
            {
                Util.setActive(GameObject, false);
                Colliders col = GameObject.getComponent<Colliders>();
                if (col != null)
                {
                    col.Enabled = false;
                }
                changeStateLost();
            }
        }

        public void setInventoryInfo(int slotNo)
        {
            SlotNo = slotNo;
        }

        /// <summary>
        ///   アイテムデータIDの取得
        /// </summary>
        ///   ItemParamSwitcherが設定されていれば、switcherから変化したアイテムのデータIDを返す
        /// <param name="isEnableItemParamSwitcher">
        ///   ItemParamSwitcherでのスイッチ設定を有効にするかの設定。省略すると有効になる。
        /// </param>
        /// <returns>アイテムデータID</returns>
        public string getItemDataId(bool isEnableItemParamSwitcher = true)
        {
            // With switching enabled and an ItemParamSwitcher present, the switcher's selected
            // element supplies the ID; otherwise ItemDataID is returned.
            if (isEnableItemParamSwitcher)
            {
                if (_ItemParamSwitcher)
                {
                    var element = _ItemParamSwitcher.getSwitchElement();
                    return element.ItemDataID;
                }
                return ItemDataID;
            }
            return ItemDataID;
        }

        /// <summary>
        /// 最大スタック数の取得。
        /// itemdataがない場合は 1 を返す
        /// </summary>
        public int getMaxStackNum()
        {
            // An item without data counts as stacking to 1, which also caps setStackNum at 1.
            if(ItemData != null)
            {
                return ItemData.MaxStackNum;
            }
            return 1;
        }

        /// <summary>
        /// スタック数の取得
        /// </summary>
        public int getStackNum()
        {
            return ItemStackNum;
        }

        /// <summary>
        /// 銃の最大装弾数を返す
        /// </summary>
        public int getMaxLoadNum()
        {
            // Non-guns report 0, and getLoadNum does the same.
            if (!IsGun)
            {
                return 0;
            }
            return WeaponGun.maxLoadNum;
        }

        /// <summary>
        /// 銃の現在の装弾数
        /// </summary>
        /// <returns></returns>
        public int getLoadNum()
        {
            if (!IsGun)
            {
                return 0;
            }
            return WeaponGun.loadNum;
        }

        /// <summary>
        /// スタック数を設定する
        /// </summary>
        /// <param name="num">設定したい数</param>
        public void setStackNum(int num)
        {
            // Only the upper bound is applied. For example, with a max of 10, a value of 15 gives
            // 10.
            ItemStackNum = math.min(num, getMaxStackNum());
        }

        /// <summary>
        ///     銃弾のアイテムIDを返す
        /// </summary>
        /// <returns> 銃弾のアイテムID</returns>
        public string getBulletItemID()
        {
            // Returns null when the object has no WeaponGun component.
            var weapon = GameObject.getComponent<WeaponGun>();
            if (weapon)
            {
                return weapon.bulletItemDataID;
            }
            return null;
        }

        /// <summary>
        /// アイテムが最大スタック数に達しているかどうか
        /// </summary>
        /// <returns>true : 上限スタック数を所持している<br>false :上限数ではない</br></returns>
        public bool isMaxStack()
        {
            // Plain equality, so a stack above the max (set directly on ItemStackNum) reads as
            // false.
            return getStackNum() == getMaxStackNum();
        }

        /// <summary>
        ///   アイテムが必要とするスロット数を垂直、水平で取得
        /// </summary>
        ///   インベントリ専用のパラメータ。being専用。
        /// <param name="slotNumH">スロット数の水平成分</param>
        /// <param name="slotNumV">スロット数の垂直成分</param>
        /// <param name="isVertical">垂直ならtrue</param>
        public void getNeedItemSlotNum(out int slotNumH, out int slotNumV, bool isVertical)
        {
            // Defaults to 1×1. Otherwise the slot size runs along the chosen axis: size 2 with
            // isVertical gives H 1, V 2.
            slotNumH = 1;
            slotNumV = 1;
            if (ItemData == null)
            {
                return;
            }
            int slotSize = ItemData.getSlotNum();
            if (isVertical)
            {
                slotNumH = 1;
                slotNumV = slotSize;
            }
            else
            {
                slotNumH = slotSize;
                slotNumV = 1;
            }
        }

        /// <summary>
        ///   アイテムが必要とするスロットのサイズを取得
        /// </summary>
        /// <returns>アイテムが必要とするスロットのサイズ</returns>
        public int getNeedItemSlotNum()
        {
            // An item without data takes one slot.
            if (ItemData == null)
            {
                return 1;
            }
            return ItemData.getSlotNum();
        }

        /// <summary>
        ///   アイテム挿入時に実行されるイベント登録メソッド
        /// </summary>
        ///   アイテムが挿入された時に実行されます
        /// <param name="action">アイテム挿入時に実行される処理(引数のInventoryは、アイテムが挿入されたインベントリ)</param>
        public void registerInsertInventoryProcess(Action<Inventory> action)
        {
            lock (InsertInventoryHandler)
            {
                InsertInventoryHandler += action;
            }
        }

        /// <summary>
        ///   アイテムスロットのサイズ
        /// </summary>
        public enum ItemSlotSize
        {
            Slot1,
            Slot2,
            Slot3
        };

        
        /// <summary>
        ///     アイテム使用処理
        /// </summary>
        protected virtual bool onUseItem(GameObject user)
        {
            // Base items cannot be used; subclasses such as ItemMap override this and return true
            // on success.
            return false;
        }

        [Serializable]
        public class ItemUseParam
        {
            public bool ItemUseLost;
            [GlobalUserDataId] public Guid SetFsmBoolFlagId;
            public bool SetFsmBoolFlagValue = true;
        }
        /// <summary>
        /// The numeric values are explicit, so existing values stay fixed when entries are added.
        /// </summary>
        public enum ItemCategoryType
        {
            OtherItem = 0,
            Weapon = 1,
            Shell = 2,
            Drug = 3,
            KeyItem = 4,
            File = 5,
            Map = 6,
            Material = 7,
            StackWeapon = 8,
            UsableKeyItem = 9,
            SupplyBox = 10,
        };

        /// <summary>
        /// LOST_NOSAVE is reached only when a dropped item is lost (see changeStateLost).
        /// </summary>
        public enum ITEMSTATE
        {
            SCENE_SET,
            DROP_SET,
            INVENTRY_IN,
            EQUIP_MAIN,
            EQUIP_SUB,
            CHARA_HOLD,
            LOST,
            LOST_NOSAVE,
        };
    }
}
