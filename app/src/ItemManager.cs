/*
 * Owns the item definition list and the combine, dictionary, supply box, file and difficulty
 * settings that the scene assigns, and provides lookups and item creation over them. doAwake must
 * run before any lookup: it replaces unset data with empty objects, builds FileData, and appends a
 * plain definition for every ItemID and WeaponID name the scene left out. Lookups search the list
 * in order and return the first match. Creation instantiates the definition's prefab at the
 * owner's position and folder, then stamps the ItemDataID on its Item component.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// アイテム管理
    /// Holds the item definitions (ItemData) and the item tables, finds definitions by ID and
    /// creates item instances at once from their definitions' prefabs.
    /// </summary>
    [MenuCategory("Behavior/System/")]
    public class ItemManager : SingletonBehavior<ItemManager>
    {
        /// <summary>
        /// エディタ選択用のアイテムデータID一覧（ItemID と WeaponID の名前）
        /// </summary>
        public static List<string> ItemDataIDNames { get; } = createItemDataIDNames();

        /// <summary>
        /// Runs once, from the static initializer, listing ItemID names first and then WeaponID
        /// names.
        /// </summary>
        static List<string> createItemDataIDNames()
        {
            var names = new List<string>();
            names.AddRange(Enum.GetNames(typeof(ItemID)));
            names.AddRange(Enum.GetNames(typeof(WeaponID)));
            return names;
        }

        /// <summary>
        /// ランダムアイテム用のID一覧（抽選テーブル指定 + 全アイテムデータID）
        /// </summary>
        public static void createRandomItemIDNames(List<string> names)
        {
            // The caller's list is cleared and reused, and the two table keys always come before
            // the item IDs.
            names.Clear();
            names.Add("DROP_TABLE_DEFAULT");
            names.Add("DROP_TABLE_ALL");
            names.AddRange(ItemDataIDNames);
        }

        [DataMember]
        [Description("アイテムデータ定義")]
        private List<ItemData> _ItemDataList = new List<ItemData>();

        [DataMember]
        [Description("調合データ")]
        private ItemCombineData _ItemCombineData = null;
        public ItemCombineData ItemCombineData { get { return _ItemCombineData; } }

        [DataMember]
        [Description("調合辞典データ")]
        private DictionaryCombineData _DictionaryCombineData = null;
        public DictionaryCombineData DictionaryCombineData { get { return _DictionaryCombineData; } }

        [DataMember]
        [Description("サプライボックスデータ")]
        private SupplyBoxData _SupplyBoxData = null;
        public SupplyBoxData SupplyBoxData { get { return _SupplyBoxData; } }

        [DataMember]
        [Description("ファイルの設定")]
        private FileSettings _FileSettings = null;
        /// <summary>
        /// Null until doAwake builds it from the file settings.
        /// </summary>
        public FileDataManager FileData { get; private set; }

        [DataMember]
        [Description("全アイテムの難易度別個数補正")]
        private ItemManagerSetting _ItemManagerSetting = new ItemManagerSetting();
        public ItemManagerSetting ItemManagerSetting { get { return _ItemManagerSetting; } }

        public EquipedFlag EquipedFlag { get; private set; } = new EquipedFlag();

        protected override void doAwake()
        {
            base.doAwake();

            // Data that the scene does not set is used in its plainest (empty) form.
            if (_ItemCombineData == null) _ItemCombineData = new ItemCombineData();
            if (_DictionaryCombineData == null) _DictionaryCombineData = new DictionaryCombineData();
            if (_SupplyBoxData == null) _SupplyBoxData = new SupplyBoxData();
            if (_FileSettings == null) _FileSettings = new FileSettings();
            // Built after the null checks above, so it always receives a settings object.
            FileData = new FileDataManager(_FileSettings);

            // Every known ID the scene data does not define gets a plain definition: weapons (IDs WeaponID also names) by
            // WeaponID, everything else as one-slot, unstackable other items.
            foreach (var name in Enum.GetNames(typeof(ItemID)))
            {
                // NoName is skipped, and names that WeaponID also has are left to the next loop,
                // which makes them weapons. The findItemData check keeps scene-made entries, which
                // come earlier in the list.
                if (name != ItemID.NoName.ToString() && !Enum.IsDefined(typeof(WeaponID), name) && findItemData(name) == null)
                    _ItemDataList.Add(new ItemData { ItemDataID = name });
            }
            foreach (var name in Enum.GetNames(typeof(WeaponID)))
            {
                // Hand never gets a definition here; every other missing weapon gets Category
                // Weapon and otherwise default values.
                if (name != WeaponID.Hand.ToString() && findItemData(name) == null)
                    _ItemDataList.Add(new ItemData { ItemDataID = name, Category = Item.ItemCategoryType.Weapon });
            }
        }

        /// <summary>
        /// アイテムデータを探す。見つからないと null
        /// </summary>
        public ItemData findItemData(string itemDataID)
        {
            int index;
            return findItemDataWithIndex(itemDataID, out index);
        }

        /// <summary>
        /// アイテムデータを探す。index は定義リスト内の位置（見つからないと -1）
        /// </summary>
        public ItemData findItemDataWithIndex(string itemDataID, out int index)
        {
            // Null entries are skipped, and with duplicate IDs the first in list order wins.
            index = _ItemDataList.FindIndex(data => data != null && data.ItemDataID == itemDataID);
            return index >= 0 ? _ItemDataList[index] : null;
        }

        /// <summary>
        /// 取得済みフラグ（グローバル変数 ItemGot_Flag の、アイテムデータIDの変数）を立てる
        /// </summary>
        public void setItemGotFlag(string itemDataID)
        {
            // A missing group or a missing variable both end the call quietly with no flag set.
            var userVariables = via.userdata.GlobalUserData.VariablesHub.findUserVariables("ItemGot_Flag");
            if (userVariables == null)
            {
                return;
            }
            var itemFlag = userVariables.findVariable(itemDataID);
            if (itemFlag != null)
            {
                itemFlag.Bool = true;
            }
        }

        /// <summary>
        /// 難易度別の補正をかけた個数（1 ～ 最大スタック数）
        /// </summary>
        public int applyDifficultyItemNumRate(string itemDataID, int standardNum)
        {
            float rate = _ItemManagerSetting.getDifficultItemNumRate(itemDataID, SingletonBehavior<GameManager>.Instance.gameDifficulty);
            // Math.Round rounds halves to even. For example, 5 items at rate 0.5 give 2.5, which
            // becomes 2, and at rate 1.5 give 7.5, which becomes 8.
            int adjustedNum = (int)Math.Round(standardNum * rate);
            var itemData = findItemData(itemDataID);
            // Without a definition, the rounded count is its own upper bound, so only the lower
            // bound of 1 applies and 0 becomes 1. With MaxStackNum 3, the 8 from above becomes 3.
            int max = (itemData != null) ? itemData.MaxStackNum : adjustedNum;
            return math.clamp(adjustedNum, 1, Math.Max(1, max));
        }

        /// <summary>
        /// owner の位置・フォルダにアイテムのインスタンスを作る（アイテムデータのプレハブから）。プレハブが無いと null
        /// </summary>
        public static GameObject createItemInstance(GameObject owner, string itemDataID)
        {
            // Also works when no manager exists: the definition is then null, so the call logs an
            // error and returns null.
            var itemData = (Instance != null) ? Instance.findItemData(itemDataID) : null;
            if (owner == null || itemData == null || itemData.ItemPrefab == null)
            {
                debug.errorLine("アイテムのプレハブがありません。[" + itemDataID + "]");
                return null;
            }
            var itemObj = itemData.ItemPrefab.instantiate(owner.Transform.Position, owner.Folder);
            if (itemObj != null)
            {
                var item = itemObj.getComponent<Item>();
                if (item != null)
                {
                    // The new item gets the definition ID it was created from, whatever the prefab
                    // held.
                    item.ItemDataID = itemDataID;
                }
            }
            return itemObj;
        }

        /// <summary>
        /// ドロップアイテムのインスタンスを作る。stackNum が -1 なら個数はそのまま
        /// </summary>
        public GameObject createDropItemInstance(GameObject owner, string itemDataID, int stackNum)
        {
            var itemObj = createItemInstance(owner, itemDataID);
            if (itemObj == null)
            {
                return null;
            }
            var item = itemObj.getComponent<Item>();
            if (item != null)
            {
                // Minus one keeps the count the prefab gives; any other value, zero included, is
                // passed to setStackNum.
                if (stackNum != -1)
                {
                    item.setStackNum(stackNum);
                }
                // Runs whether or not the count was changed.
                item.setStateDropItem();
            }
            return itemObj;
        }
    }

    /// <summary>
    /// アイテム管理の設定：全アイテム共通の難易度別個数補正
    /// </summary>
    [Serializable]
    public class ItemManagerSetting
    {
        [Serializable]
        [DynamicDisplayName("ItemDataID")]
        public class DifficultItemNumRate
        {
            [TextEnumSelectorAttribute("ItemDataIDNames")]
            public string ItemDataID = "NoName";
            [DescriptionAttribute("EASY の個数倍率")]
            public float EasyRate = 1.0f;
            [DescriptionAttribute("HARD の個数倍率")]
            public float HardRate = 1.0f;
        }

        [DataMember]
        private List<DifficultItemNumRate> _DifficultItemNumRates = new List<DifficultItemNumRate>();

        /// <summary>
        /// 補正の設定があるアイテムか
        /// </summary>
        public bool isApplyDifficultItemNumRate(string itemDataID)
        {
            // Reports only whether an entry exists; an entry whose rates are both 1 still counts
            // as set.
            return _DifficultItemNumRates.Exists(rate => rate.ItemDataID == itemDataID);
        }

        /// <summary>
        /// 難易度の個数倍率（設定が無い、または NORMAL なら 1）
        /// </summary>
        public float getDifficultItemNumRate(string itemDataID, GameManager.Difficulty difficulty)
        {
            // Find returns the first entry with this ID, so later duplicates are ignored.
            var setting = _DifficultItemNumRates.Find(rate => rate.ItemDataID == itemDataID);
            if (setting == null)
            {
                return 1.0f;
            }
            // Any difficulty other than Easy and Hard falls through to 1.
            switch (difficulty)
            {
                case GameManager.Difficulty.Easy: return setting.EasyRate;
                case GameManager.Difficulty.Hard: return setting.HardRate;
            }
            return 1.0f;
        }
    }
}
