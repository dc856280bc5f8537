/*
 * Detonates a time bomb, found either as the first matching item in the active player's inventory
 * or through a direct GameObject reference. start and update share coreAction. While the source is
 * unavailable (no inventory, no matching item, or a reference that does not resolve), it returns
 * without ending and update retries each frame. Once a target is chosen, or the reference is
 * empty, the action ends whether or not a WeaponTimebombAppend component is present.
 */
using app;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// 時限爆弾を起爆させるFsm
    /// </summary>
    [DisplayName("appFsm.ExplodeTimebomb")]
    public class ExplodeTimebomb : via.fsm.Action
    {
        [Description("インベントリのアイテムが対象か")]
        [DataMember]
        bool IsTargetInventory = false;

        /// <summary>
        /// Read only when IsTargetInventory is true; passed to findItems.
        /// </summary>
        [DynamicBrowsable("isTargetInventoryBrowsable", true)]
        [Description("対象のアイテムデータID")]
        [DataMember]
        string TargetItemDataID = string.Empty;

        [Description("対象の時限爆弾")]
        [DataMember]
        [DynamicBrowsable("isTargetInventoryBrowsable", false)]
        GameObjectRef TargetTimebomb = new GameObjectRef();

        /// <summary>
        /// Editor-only switch for the DynamicBrowsable attributes that show either the item ID or
        /// the object reference.
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        private bool isTargetInventoryBrowsable { get { return IsTargetInventory; } }


        // =================================================
        /// スタート時
        /// @param arg FSMアクション情報
        public override void start(ActionArg arg)
        {
            coreAction(arg);
        }


        // =================================================
        /// アップデート
        /// @param arg FSMアクション情報
        public override void update(ActionArg arg)
        {
            // Retries every frame until coreAction notifies the end.
            if (!arg.DoneAction)
            {
                coreAction(arg);
            }
        }


        // =================================================
        /// 核となるロジック
        /// @param arg FSMアクション情報
        private void coreAction(ActionArg arg)
        {
            GameObject target = null;
            if(IsTargetInventory)
            {
                Inventory activePlayInven = Inventory.getActivePlayerInventory();
                if (activePlayInven == null) return;

                List<Item> timebombItem = activePlayInven.findItems(TargetItemDataID, true);
                // A null or empty result waits for the next frame. Otherwise only the first match
                // is detonated.
                if (timebombItem == null || timebombItem.Count <= 0) return;

                target = timebombItem[0].GameObject;
            }
            else
            {
                // An empty reference leaves target null, so the action ends with nothing
                // detonated.
                if (!TargetTimebomb.IsEmpty)
                {
                    target = TargetTimebomb.Target;
                    if (target == null) return;
                }
            }

            if (target != null)
            {
                WeaponTimebombAppend timebomb = target.getComponent<WeaponTimebombAppend>();
                if (timebomb != null)
                {
                    timebomb.explode();
                }
            }


            arg.notifyActionEnd();
        }
    }
}
