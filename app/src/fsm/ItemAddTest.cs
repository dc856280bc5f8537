/*
 * Succeeds when the item named by _ItemDataID could be added to the active player's inventory now,
 * as judged by its ItemSlotManager, and fails otherwise. The check runs once, at start.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// アイテムが指定した個数がインベントリに入っているかテスト
    /// 満杯だったらfailed
    /// </summary>
    [DisplayName("appFsm.ItemAddTest")]
    public class ItemAddTest : via.fsm.Action
    {
        [DataMember]
        [Description("インベントリーに入るかチェックするアイテムID")]
        private string _ItemDataID = "";

        public override void start(ActionArg arg)
        {
            if (isCanAddInventory(_ItemDataID))
            {
                arg.notifyActionEnd();  // 成功
                return;
            }
            arg.notifyActionFailed();   // 失敗
        }

        private bool isCanAddInventory(string itemDataID)
        {
            // A blank or whitespace-only ID, an ID with no ItemData, and no active player
            // inventory all count as "cannot add", so each fails the action; the first two also
            // log an error.
            if (string.IsNullOrWhiteSpace(itemDataID))
            {
                debug.errorLine("ItemAddTest:アイテムIDが空白です。正常に判定されません。");
                return false;
            }

            ItemData itemData = ItemManager.Instance.findItemData(itemDataID);
            if (itemData == null)
            {
                debug.errorLine("ItemAddTest:アイテムIDからアイテムデータが見つかりませんでした。正常に判定されません。[ID:" + itemDataID + "]");
                return false;
            }

            Inventory inventory = Inventory.getActivePlayerInventory();
            if (inventory == null) return false;    // 入る余地なし

            return inventory.ItemSlotManager.isCanAdd(itemDataID);  // 判定
        }
    }
}
