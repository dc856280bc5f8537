/*
 * Removes Num of ItemID from the Inventory component on GameManager's player object when the
 * action starts, then ends the action. With no player or no Inventory, it ends without removing
 * anything.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    [Description("アイテムを減らす")]
    [DisplayName("appFsm.ItemReduce")]
    public class ItemReduce : via.fsm.Action
    {
        [Description("減らすアイテムID（文字列）")]
        public string ItemID;

        [Description("減らす個数")]
        public int Num = 1;

        public override void start(ActionArg arg)
        {
            ItemReduceSub(arg);
        }

        private void ItemReduceSub(ActionArg arg)
        {
            GameObject gobj = GameManager.getPlayer();
            if (gobj != null)
            {
                Inventory inventory = null;
                inventory = gobj.getComponent<Inventory>();
                if (inventory != null)
                {
                    inventory.reduceItem(this.ItemID, Num, true);
                }
            }
            arg.notifyActionEnd();
        }
    }
}
