/*
 * Grants a configured passive skill to whichever player holds this item. On awake it hooks the
 * item's insert-into-inventory callback. Each insertion moves the skill from the previous holder's
 * player order to the new owner's, and destroying the behavior withdraws it from the current
 * holder.
 */
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// pキャラパッシブスキルアイテムフレームワーク
    /// </summary>
    public class PassiveSkillItem : DoomsBehavior
    {
        /// <summary>
        /// アイテムコンポーネント
        /// </summary>
        private Item Item;

        /// <summary>
        /// pキャラ操作情報
        /// </summary>
        private IPlayerOrder PlayerOrder;

        /// <summary>
        /// パッシブスキル
        /// </summary>
        [DisplayName("パッシブスキル")]
        [DataMember]
        private PlayerPassiveSkill PassiveSkill;

        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            this.gatherComponents();

            // イベント登録
            if (this.Item != null)
            {
                // With no Item component on the same object, no callback is registered, so the
                // skill is never granted.
                this.Item.registerInsertInventoryProcess(this.onInsertInventory);
            }
        }

        /// <summary>
        /// destroy
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // pキャラ情報登録解除
            if (this.PlayerOrder != null)
            {
                // This unregistration must come before releaseComponents clears PlayerOrder, or
                // the holder keeps the skill after this object is gone.
                this.PlayerOrder.unregisterPassiveSkill(this.PassiveSkill);
            }

            this.releaseComponents();
        }

        /// <summary>
        /// インベントリに挿入した際のコールバック
        /// </summary>
        /// <param name="ownerInventory"></param>
        private void onInsertInventory(Inventory ownerInventory)
        {
            // 以前の所有者からパッシブスキルを登録解除
            if (this.PlayerOrder != null)
            {
                // The skill is withdrawn first so it does not stay with the previous owner when
                // the item changes inventories.
                this.PlayerOrder.unregisterPassiveSkill(this.PassiveSkill);
            }

            this.PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(ownerInventory.GameObject);
            // When the new owner has no player order, PlayerOrder stays null, so a later destroy
            // or insertion has nothing to unregister.
            if (this.PlayerOrder == null)
            {
                return;
            }

            // パッシブスキルを登録
            this.PlayerOrder.registerPassiveSkill(this.PassiveSkill);
        }

        /// <summary>
        /// コンポーネント収集
        /// </summary>
        private void gatherComponents()
        {
            this.Item = this.GameObject.getComponent<Item>();
        }

        /// <summary>
        /// コンポーネント開放
        /// </summary>
        private void releaseComponents()
        {
            this.Item = null;
            this.PlayerOrder = null;
        }
    }
}
