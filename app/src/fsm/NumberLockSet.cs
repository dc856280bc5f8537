/*
 * Runs a number-lock puzzle from an FSM. start resolves InteractObj, copies this action's mode and
 * cancel flag onto the object's InteractNumberLock component and begins the interaction with the
 * player. Each update then polls the component and, once it reports a result, ends the action as a
 * success or a failure. While the object reference still resolves to null, update repeats the
 * setup every frame.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    [Description("ナンバーロックパズルを実行する")]
    public class NumberLockSet : via.fsm.Action
    {
        [Description("ナンバーロックのゲームオブジェクトを指定")]
        public GameObjectRef InteractObj;
        /// <summary>
        /// Filled by setInit through GameManager.getGameObject; while it stays null, update calls
        /// setInit again.
        /// </summary>
        protected GameObject InteractObjObj = null;

        [Description("通常モードか必ず失敗のモードか")]
        public InteractNumberLock.NumberLockModeParam NumberLockMode;

        [Description("キャンセルできなくする")]
        public bool IsNoCancel = false;

        private InteractNumberLock _InteractNumberLock = null;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }
        public override void update(ActionArg arg)
        {
            // アクション終了後はここから一切を実行しない
            if (arg.DoneAction)
            {
                return;
            }

            // ここでNullになることは無い想定。万が一、Nullになった場合は、再度初期化する。
            if (InteractObjObj == null)
            {
                setInit(arg);
            }

            if (_InteractNumberLock != null)
            {
                // IsReturn marks that the puzzle has finished; ReturnSuccess then chooses between
                // notifyActionEnd and notifyActionFailed.
                if (_InteractNumberLock.IsReturn)
                {
                    if (_InteractNumberLock.ReturnSuccess)
                    {
                        arg.notifyActionEnd();
                    }
                    else
                    {
                        arg.notifyActionFailed();
                    }
                }
            }
        }

        private void setInit(ActionArg arg)
        {
            GameManager.getGameObject(InteractObj, ref InteractObjObj);
            if (InteractObjObj == null)
            {
                return;
            }


            // NumberLockMode and IsNoCancel are written to the component before setInteract is
            // called with the player.
            _InteractNumberLock = InteractObjObj.getComponent<InteractNumberLock>();
            if (_InteractNumberLock != null)
            {
                _InteractNumberLock.NumberLockMode = NumberLockMode;
                _InteractNumberLock.IsNoCancel = IsNoCancel;
                _InteractNumberLock.setInteract(GameManager.getPlayer());
            }
            else
            {
                debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
            }
        }

    }
}
