/*
 * Scene singleton that binds the player's Inventory list and opens the inventory menu on input.
 * doStart and every menu opening call initInventory. initInventory finds the player's Inventory
 * once, caches it, and points ItemObjList at its InventryList. doLateUpdate watches the Inventory
 * UI command, ignores input while an interaction is in progress, and asks MenuManager to open the
 * menu when MenuManager allows it. The enums declare quick-slot positions and the menu's main and
 * sub modes.
 */
using System.Collections.Generic;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/System/")]
    public class InventoryManager : SingletonBehavior<InventoryManager>
    {
        /// <summary>
        /// クイックメニューの数
        /// </summary>
        public static int QuickSlotNum = 4;       // Up、Down、Left、Right

        /// <summary>
        /// アイテムを装備するスロットの位置番号
        /// </summary>
        public enum QuickEquipSlotNo
        {
            /// <summary>
            /// Declared order gives Up 0 through Right 3, the four slots counted by QuickSlotNum;
            /// None follows at 4.
            /// </summary>
            Up,
            Down,
            Left,
            Right,
            None,

        }
        /// <summary>
        /// メインモード
        /// </summary>
        public enum MAIN_MODE
        {
            ITEM_MODE,
            KEY_MODE,
            FILE_MODE,
            QUICKMENU_MODE,
            REPLACE_MODE,
            ITEMBOX_OUT_MODE,
            ITEMBOX_IN_MODE,
        };
        
        /// <summary>
        /// サブモード
        /// </summary>
        public enum SUB_MODE
        {
            ITEM_MAIN_SELECT,
            ITEM_COMMAND_SELECT,
            ITEM_EQUIP_SLOT_SELECT,
            ITEM_EQUIP_SUCCESS_END,
            ITEM_USE_SUCCESS_END,
            ITEM_DROP_MENU,
            ITEM_DROP_SUCCESS_END,
            ITEM_COMBINE_MOVE,
            ITEM_COMBINE_MENU,
            ITEM_COMBINE_SUCCESS_END,
            ITEM_MOVESLOT_MOVE,
            ITEM_MOVESLOT_SUCCESS_END,
            KEY_MAIN_SELECT,
            FILE_MAIN_SELECT,
            FILE_VIEW_FILE,
            QUICKMENU_MAIN_SELECT,
            QUICKMENU_SET_END,
            REPLACEMENU_MAIN_SELECT,
            REPLACEMENU_SET_END,
            ITEMBOX_OUT_MENU_MAIN_SELECT,
            ITEMBOX_OUT_MENU_END,
            ITEMBOX_IN_MENU_MAIN_SELECT,
            ITEMBOX_IN_MENU_END,
        };

        # region   public 関数

        /// <summary>
        /// Stays an empty list until initInventory binds it to the player's Inventory list.
        /// </summary>
        [via.attribute.HideAttribute()]
        public List<via.GameObject> ItemObjList = new List<via.GameObject>();     // このマネージャが管理するアイテムのGameObject

        /// <summary>
        /// 指定したアイテムがアイテムスロットに入るかをチェック
        /// </summary>
        public bool checkItemSlotIn(Item _CheckItem)
        {
            return true;
        }
        # endregion

        # region   オブジェクトのイベント

        protected override void doAwake()
        {
        }
        protected override void doStart()
        {
            // コメントアウトだめ！！
            initInventory();
        }

        protected override void doUpdate()
        {
        }
        protected override void doLateUpdate()
        {
            // Input is read only when no interaction is running, so the menu cannot open in the
            // middle of an interaction.
            bool _EnableInput = true;
            if(InteractManager.IsNowInteract)
            {
                _EnableInput = false;
            }

            if(_EnableInput)
            {
                if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy( app.Command.UICommandID.Inventory, true ) )
                {
                    if (SingletonBehavior<MenuManager>.Instance.isCanOpenInventoryScreen())
                    {
                        // Rebinding before the menu opens makes ItemObjList refer to the current
                        // Inventory list.
                        initInventory();
                        SingletonBehavior<MenuManager>.Instance.openInventoryMenu();
                    }
                }
            }
        }

        /// <summary>
        /// インベントリー初期化
        /// </summary>
        public void initInventory()
        {
            // 既に初期化済
            if (_Inventory != null)
            {
                // Assignment shares the same List object rather than copying it, so ItemObjList
                // sees later changes made to the Inventory's list.
                ItemObjList = _Inventory.InventryList;
                return;
            }

            // If there is no player or no Inventory component yet, the fields stay null and the
            // lookup is retried on the next call.
            _PlayerObj = GameManager.getPlayer();
            if(_PlayerObj != null)
            {
                _Inventory = _PlayerObj.getComponent<Inventory>();
                if(_Inventory != null)
                {
                    ItemObjList = _Inventory.InventryList;
                }
            }
        }

        /// <summary>
        /// オブジェクト削除前の処理
        /// </summary>
        protected override void doOnDestroy()
        {
            // Clears the base-class _Instance reference when this object is destroyed.
            _Instance = null;
        }
        # endregion
        private Inventory _Inventory = null;
        private via.GameObject _PlayerObj = null;
    }
}
