/*
 * Opens the inventory's item-select menu when the action starts and waits in update until that
 * menu closes. It then hands the chosen item ID to the ItemSelectReaction found on a configured
 * target object or its parent. The action ends if the reaction reports Success and fails
 * otherwise. On success it can also take one of the chosen item from the active player's
 * inventory, first copying the selected gun's loaded rounds onto a configured weapon. The result
 * object comes from openSelectItemMenu's out parameter and is read only after the handle reports
 * closed.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// アイテム選択動作を発生させる
    /// </summary>
    [DisplayName("appFsm.InventoryItemSelect")]
    public class InventoryItemSelect : via.fsm.Action
    {
        [DataMember]
        [Description("正解のアイテムを選択した際にアイテムを1つ減らす？")]
        private bool _IsReduceItemWhenSucess = false;

        [DataMember]
        [Description("アイテム選択キャンセルした場合、IDはstring.Emptyでアイテム選択したことにする")]
        private bool _IsSelectIdEmptyWhenCancel = false;

        [DataMember]
        [Description("正解のアイテムを選択した際に、武器の弾薬情報をコピーする")]
        private bool _IsCopyWeaponBulletInfo = false;

        [DataMember]
        [Description("対象のGameObject。対象、または対象の親にItemSelectReactionビヘイビアが入っている必要がある。")]
        private GameObjectRefer _TargetGameObject = new GameObjectRefer();
        /// <summary>
        /// Locates the target from a direct object reference or through GameManager.getCharacter
        /// with an ID and container. The reference's target is passed to getCharacter by ref, and
        /// whatever gobj holds after that call is returned.
        /// </summary>
        [Serializable]
        class GameObjectRefer
        {
            [DataMember]
            private GameObjectRef GameObj;
            [DataMember]
            private ObjectID GameObjID = new ObjectID();
            [DataMember]
            private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();
            public GameObject getGameObject()
            {
                GameObject gobj = GameObj.Target;
                GameManager.getCharacter(GameObjID, GameObjContainer, ref gobj);
                return gobj;
            }
        }

        [DataMember][DynamicBrowsable("_IsCopyWeaponBulletInfo", true)]
        [Description("弾薬情報をコピーする対象")]
        private GameObjectRef _CopyWeaponBulletInfoTarget = new GameObjectRef();
        
        [DataMember]
        [Description("インベントリの自動閉じチェック時に、プレイヤーのステート(ダメージなど)を無視する")]
        private bool _NoCheckPlayerState;

        private MenuHandle _InventoryMenuHandle;    // インベントリメニューハンドル
        private InventoryMenu.SelectItemResult _ItemSelectResult;   // アイテム選択結果

        public override void start(ActionArg arg)
        {
            // インベントリメニューが開いた状態へ移行させる
            _InventoryMenuHandle = MenuManager.Instance.openSelectItemMenu(out _ItemSelectResult, _NoCheckPlayerState);
            
            if (_InventoryMenuHandle == null)   arg.notifyActionFailed();
            if (_ItemSelectResult == null)      arg.notifyActionFailed();
        }
        public override void update(ActionArg arg)
        {
            // The handle is cleared before processing, so later updates skip this block and the
            // selection is processed once.
            if (_InventoryMenuHandle != null && _InventoryMenuHandle.isClosed())
            {
                _InventoryMenuHandle = null;
                if (selectedProcess()) arg.notifyActionEnd();   // 成功時のアクション終了
                else arg.notifyActionFailed();                  // 失敗時のアクション終了
            }
        }
        public override void end(ActionArg arg)
        {
            InventoryMenu.ItemSelectingFlag = false;
        }

        private bool selectedProcess()
        {
            // キャンセル処理。キャンセルされている場合は選択を行わない
            if(_ItemSelectResult.IsCanceled && !_IsSelectIdEmptyWhenCancel) return false;

            GameObject gobj = _TargetGameObject.getGameObject();
            if (gobj == null)
            {
                debug.errorLine("FSM InventoryItemSelect:設定されているGameObjectが見つかりませんでした。正常にアイテム選択が動作しません。");
                return false;
            }

            ItemSelectReaction reaction = getItemSelectReaction(gobj);
            if (reaction == null)
            {
                debug.errorLine("FSM InventoryItemSelect:設定されているGameObjectにItemSelectReactionビヘイビアが見つかりませんでした。正常にアイテム選択が動作しません。");
                return false;
            }

            // 選択成功時、失敗時処理
            string selectedItemDataId = _ItemSelectResult.IsCanceled ? string.Empty : _ItemSelectResult.SelectedItemDataID;

            ItemSelectReaction.Result result = reaction.tryUseItem(selectedItemDataId);
            // Items are reduced only for Success with the flag set, and only when an active player
            // inventory exists; the success result is returned either way.
            if (result == ItemSelectReaction.Result.Success && _IsReduceItemWhenSucess)
            {
                Inventory inventory = Inventory.getActivePlayerInventory();
                if(inventory != null)
                {
                    // 弾薬情報をコピー
                    if (_IsCopyWeaponBulletInfo && !_CopyWeaponBulletInfoTarget.IsEmpty)
                    {
                        copyWeaponBulletInfo(inventory);
                    }
                    inventory.reduceItem(_ItemSelectResult.SelectedItemDataID, 1, true);
                }
                else debug.errorLine("FSM InventoryItemSelect:Inventoryビヘイビアが取得できませんでした。アイテムを減らせませんでした。");
            }
 

            return result == ItemSelectReaction.Result.Success;
        }
        /// <summary>
        /// Searches only the object itself and its direct parent, not grandparents, and returns
        /// null if neither has the component.
        /// </summary>
        private ItemSelectReaction getItemSelectReaction(GameObject gobj)
        {
            // 自分のオブジェクトに入っているか
            ItemSelectReaction result = gobj.getComponent<ItemSelectReaction>();
            if(result != null) return result;

            // 親に入っているか。
            Transform parent = gobj.Transform.Parent;
            GameObject parentObj = parent != null ? parent.GameObject : null;
            if(parentObj != null)
            {
                result = parentObj.getComponent<ItemSelectReaction>();
                if (result != null) return result;
            }

            return null;
        }
        /// <summary>
        /// Copies load counts from the first inventory item matching the selected ID onto the gun
        /// on _CopyWeaponBulletInfoTarget. Nothing happens if the target or its WeaponGun is
        /// missing.
        /// </summary>
        private void copyWeaponBulletInfo(Inventory inventory)
        {
            GameObject bulletInfoTarget = _CopyWeaponBulletInfoTarget.Target;
            if (bulletInfoTarget == null) return;

            // コピー対象に武器ビヘイビアが無ければコピーは行わない
            WeaponGun weapon = bulletInfoTarget.getComponent<WeaponGun>();
            if (weapon == null) return;

            // 選択されたアイテムからWeaponGunを取得
            System.Collections.Generic.List<Item> items = inventory.findItems(_ItemSelectResult.SelectedItemDataID, true);
            WeaponGun selected = items[0].WeaponGun;

            // 安全のためforを2重にして対応付けてコピーを行う。
            // 再装填可能な弾薬を1発以上撃った状態で、ジャーナルアイテム登録を行い、選択。ジャーナルアイテムを使用した場合に、
            // 現在入っている弾を消費させ、アイテムで選択されている弾薬数分を現在の武器のbulletInfoにセットする。
            // こうすることで、"セーブせずにロード" とした再スタート時は、データが上書きされているのでデータから設定された弾数を使用可能になる
            foreach(WeaponGun.BulletInfo sorceBulletInfo in selected.bulletInfoList)
            {
                foreach (WeaponGun.BulletInfo destinationBulletInfo in weapon.bulletInfoList)
                {
                    // 対応した1発と、その装弾数をコピー(上書き)する。
                    if (destinationBulletInfo.bulletItemID == sorceBulletInfo.bulletItemID) destinationBulletInfo.loadNum = sorceBulletInfo.loadNum;
                }
            }
        }
    }
}
