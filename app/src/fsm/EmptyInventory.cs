/*
 * Clears all items from one game object's Inventory. The target is either the active player or an
 * editor-set object reference. start ends the action in the same call whether or not the clear
 * succeeded; a missing object or component is only logged.
 */
using app;
using app.fsm;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// インベントリ内を空にするFsm
    /// </summary>
    [DisplayName("appFsm.EmptyInventory")]
    public class EmptyInventory : via.fsm.Action
    {
        /// <summary>
        /// Returns GameManager.getPlayer() when _IsTargetActivePlayer is set, else whatever
        /// _TargetGameObj resolves to, which may be null.
        /// </summary>
        private GameObject getTargetGameObj()
        {
            if (_IsTargetActivePlayer)
            {
                return GameManager.getPlayer();
            }
            else
            {
                return _TargetGameObj.Target;
            }
        }


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            GameObject gameObj = getTargetGameObj();
            if (gameObj != null)
            {
                Inventory inventory = gameObj.getComponent<Inventory>();
                if (inventory)
                {
                    inventory.RemoveListAll();
                }
                else
                {
                    debug.errorLine("FSMAction EmptyInventory:指定されたGameObjectにInventoryビヘイビアが見つかりませんでした。[GameObject名:" + gameObj.Name + "]");
                }
            }
            else
            {
                debug.errorLine("FSMAction EmptyInventory:指定されたGameObjectが見つかりませんでした。");
            }

            // Reached on every path, so a missing target or inventory ends the action instead of
            // leaving it running.
            arg.notifyActionEnd();
        }


        [Description("アクティブなプレイヤーをターゲットにする？しない場合は、プレイヤーのGameObjectをTargetGameObjに指定して下さい。")]
        [DataMember]
        bool _IsTargetActivePlayer = true;

        [Description("プレイヤーのGameObjectを指定して下さい。")]
        [DynamicBrowsable("_IsTargetActivePlayer", false)]
        [DataMember]
        GameObjectRef _TargetGameObj = new GameObjectRef();
    }
}
