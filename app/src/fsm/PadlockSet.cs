/*
 * Runs the padlock puzzle in the same way as the number-lock action, but without mode or cancel
 * settings. start resolves InteractObj, finds its InteractPadlock component and starts the
 * interaction with the player. Each update polls the component, ending the action as a success or
 * a failure once IsReturn is set, and repeats the setup while the object is still unresolved.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    [Description("南京錠パズルを実行する")]
    public class PadlockSet : via.fsm.Action
    {
        public GameObjectRef InteractObj;
        protected GameObject InteractObjObj = null;
        private InteractPadlock _InteractPadlock = null;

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

            // Nothing is polled until setInit has found the component.
            if (_InteractPadlock != null)
            {
                if (_InteractPadlock.IsReturn)
                {
                    if (_InteractPadlock.ReturnSuccess)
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
            // The ref argument writes the resolved object into InteractObjObj; a null result
            // returns early, so update runs setInit again.
            GameManager.getGameObject(InteractObj, ref InteractObjObj);
            if (InteractObjObj == null)
            {
                return;
            }
            _InteractPadlock = InteractObjObj.getComponent<InteractPadlock>();
            if (_InteractPadlock != null)
            {
                _InteractPadlock.setInteract(GameManager.getPlayer());
            }
            else
            {
                debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
            }
        }

    }
}
