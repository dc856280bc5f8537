/*
 * Describes one kind of item as editor-set data: ID, category, stack limit, slot size, storage
 * rule, message IDs, prefab, and UI and weapon settings. Helper methods derive slot counts and
 * permitted uses from those fields. ItemManager makes missing definitions from these defaults, so
 * an unedited ItemData is a one-slot, unstackable OtherItem.
 */
using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// アイテムデータ定義
    /// The definition of one kind of item, found by its ItemDataID through ItemManager.findItemData.
    /// </summary>
    [Serializable]
    [DynamicDisplayName("ItemDataID")]
    public class ItemData
    {
        /// <summary>
        /// UI表示の設定
        /// </summary>
        [Serializable]
        public class UISettingData
        {
            [DescriptionAttribute("アイコンのフレーム番号")]
            public int IconFrameNo = 0;
            [DescriptionAttribute("マップアイコンのフレーム番号（1未満でマップに出さない）")]
            public int MapIconFrameNo = 0;
            [DescriptionAttribute("マップに表示する部屋ID（0で配置場所の部屋）")]
            public int RoomID = 0;
        }

        /// <summary>
        /// 武器の設定
        /// </summary>
        [Serializable]
        public class WeaponSettingData
        {
            [DescriptionAttribute("武器情報UIの種類")]
            public WeaponInfoType WeaponInfoType = WeaponInfoType.Nothing;
            [DescriptionAttribute("レティクルの種類")]
            public ReticleGUI.WeaponTypeDef ReticleType = ReticleGUI.WeaponTypeDef.HandGun;
        }

        /// <summary>
        /// The selector string matches the name of ItemManager's static ItemDataIDNames list. The
        /// default NoName is the ItemID name that ItemManager never builds a definition for.
        /// </summary>
        [TextEnumSelectorAttribute("ItemDataIDNames")]
        [DescriptionAttribute("アイテムデータID")]
        public string ItemDataID = "NoName";

        [DescriptionAttribute("カテゴリー")]
        public Item.ItemCategoryType Category = Item.ItemCategoryType.OtherItem;

        [DescriptionAttribute("最大スタック数")]
        public int MaxStackNum = 1;

        [DescriptionAttribute("スロットのサイズ")]
        public Item.ItemSlotSize SlotSize = Item.ItemSlotSize.Slot1;

        [DescriptionAttribute("アイテムボックスに入れられる？")]
        public bool CanStoreItembox = true;

        [DescriptionAttribute("名前のメッセージID")]
        [MessageIdAttribute]
        public Guid NameMsg = Guid.Empty;

        [DescriptionAttribute("説明のメッセージID")]
        [MessageIdAttribute]
        public Guid ManualMsg = Guid.Empty;

        [DescriptionAttribute("アイテムのプレハブ（インスタンスを作る元）")]
        public via.Prefab ItemPrefab = null;

        public UISettingData UISetting = new UISettingData();

        public WeaponSettingData WeaponSetting = new WeaponSettingData();

        /// <summary>
        /// 必要なスロット数（Slot1 で 1）
        /// </summary>
        public int getSlotNum()
        {
            // The count follows the enum's underlying number, so renumbering ItemSlotSize changes
            // every item's slot count.
            return (int)SlotSize + 1;
        }

        /// <summary>
        /// 必要なスロット数を縦横で返す。縦並びなら 1 x n、横並びなら n x 1
        /// </summary>
        public void getSlotNum(out int slotNumH, out int slotNumV, bool isVertical)
        {
            int slotNum = getSlotNum();
            // For a three-slot item, vertical gives 1 by 3 and horizontal gives 3 by 1.
            if (isVertical)
            {
                slotNumH = 1;
                slotNumV = slotNum;
            }
            else
            {
                slotNumH = slotNum;
                slotNumV = 1;
            }
        }

        /// <summary>
        /// クイックスロットに選べる（装備・使用できる）アイテムか
        /// </summary>
        public bool isSelectableQuickSlot()
        {
            // Only these three categories qualify; every other category, OtherItem included, falls
            // through to false.
            switch (Category)
            {
                case Item.ItemCategoryType.Weapon:
                case Item.ItemCategoryType.StackWeapon:
                case Item.ItemCategoryType.Drug:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// スタックから１つだけ移動できるか
        /// </summary>
        public bool isEnableOneMove()
        {
            // With the default MaxStackNum of 1 this is false; a limit of 2 or more allows moving
            // a single item.
            return MaxStackNum > 1;
        }
    }
}
