/*
 * Empties the active player's inventory into an item box when the action starts, then ends the
 * action even when an error stops the move. DstParam decides the destination player. If it is the
 * current chapter's player, each item goes into the inventory's live ItemBoxData; otherwise it is
 * stacked into that player's item box in the save data. Guns carry their WeaponGunSaveData along
 * with them. In both cases the inventory list is cleared only after the loop over it has finished.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// インベントリ内のアイテムをすべて指定されたアイテムボックスに移動させる。
    /// </summary>
    [DisplayName("appFsm.ItemMoveInventory2ItemBox")]
    public class ItemMoveInventory2ItemBox : via.fsm.Action
    {
        /// <summary>
        /// Chooses the player whose item box receives the items: either the current chapter's
        /// player or the fixed _TargetPlayerID.
        /// </summary>
        [Serializable]
        class DstParam
        {
            [DataMember]
            [Description("アクティブなプレイヤーをターゲットにする？しない場合は、プレイヤーのGameObjectをTargetGameObjに指定して下さい。")]
            private bool _IsTargetActivePlayer = true;

            [DataMember]
            [DynamicBrowsable("_IsTargetActivePlayer", false)]
            private PlayerID _TargetPlayerID;

            public InventorySaveData getInventorySaveData()
            {
                PlayerID playerID;
                if (_IsTargetActivePlayer)
                {
                    GameManager gmanager = GameManager.Instance;
                    // ChapterData is indexed by CurrentChapter; isTargetActivePlayer repeats the
                    // same lookup.
                    playerID = gmanager.ChapterData[gmanager.CurrentChapter].PlayerID;
                }
                else playerID = _TargetPlayerID;


                return SaveDataManager.Instance.getPlayerInventorySaveData(playerID);
            }

            public bool isTargetActivePlayer()
            {
                // Also true when _TargetPlayerID names the current chapter's player, so choosing
                // the active player explicitly takes the same path as setting the flag.
                return _IsTargetActivePlayer || _TargetPlayerID == GameManager.Instance.ChapterData[GameManager.Instance.CurrentChapter].PlayerID;
            }
        }

        [DataMember]
        [Description("アイテム移動先のアイテムボックス指定")]
        private DstParam _DstItemBox = new DstParam();

        public override void start(ActionArg arg)
        {
            exec();
            arg.notifyActionEnd();
        }

        private void exec()
        {
            // 移動元インベントリ、移動される側の情報
            Inventory inventory = Inventory.getActivePlayerInventory();
            if(inventory == null)
            {
                debug.errorLine("FSMAction ItemMoveInventory2ItemBox:指定されたGameObject/Inventoryビヘイビアが見つかりませんでした。アイテムボックスへのアイテムの移動に失敗。");
                return;
            }

            // アクティブのプレイヤーの動作か、移動先の持物保存情報を取得
            if (_DstItemBox.isTargetActivePlayer())
            {
                // 自分のインベントリのデータを保存しているインベントリボックスに移動する場合は、
                // セーブデータのインベントリを更新せずにインベントリボックスデータに入れる。
                foreach (GameObject itemObject in inventory.InventryList)
                {
                    // Null entries and objects without an Item component are skipped.
                    if (itemObject == null) continue;
                    Item item = itemObject.getComponent<Item>();
                    if (item == null) continue;

                    WeaponGun weapon = itemObject.getComponent<WeaponGun>();
                    WeaponGun.WeaponGunSaveData weaponGunSaveData = weapon != null ? weapon.getWeaponGunSaveData() : null;

                    inventory.ItemBoxData.addItem(item.ItemDataID, item.ItemStackNum, weaponGunSaveData);
                }
                
                // インベントリからアイテムを削除する
                inventory.RemoveListAll();
            }
            else
            {
                // Save data is looked up only on this path, so the active-player path never reads
                // SaveDataManager.
                InventorySaveData dstInventorySaveData = _DstItemBox.getInventorySaveData();
                if(dstInventorySaveData == null)
                {
                    debug.errorLine("FSMAction ItemMoveInventory2ItemBox:指定された移動先のアイテムボックスのセーブデータが見つかりませんでした。アイテムボックスへのアイテムの移動に失敗。");
                    return;
                }

                // 移動元アイテムボックスのアイテムを移動するボックスに追加する
                foreach (GameObject itemObject in inventory.InventryList)
                {
                    if (itemObject == null) continue;
                    Item item = itemObject.getComponent<Item>();
                    if (item == null) continue;

                    WeaponGun weapon = itemObject.getComponent<WeaponGun>();
                    WeaponGun.WeaponGunSaveData weaponGunSaveData = weapon != null ? weapon.getWeaponGunSaveData() : null;

                    dstInventorySaveData.addItemBoxItemStacking(item.ItemDataID, item.ItemStackNum, weaponGunSaveData);
                }

                // インベントリからアイテムを削除する
                inventory.RemoveListAll();
            }
        }
    }
}
