/*
 * FSM action that waits until a TriggerInAction component on a resolved object reports overlap,
 * then ends. The object is looked up through its GameObjectRef, then through the container; start
 * tries once and update retries while the object is unresolved. If the object is found without the
 * component, an error line is logged and the action does not end on its own, since update only
 * retries while the object is null.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.TriggerInTest")]
    public class TriggerInTest : via.fsm.Action
    {
        public via.GameObjectRef TriggerInObj;
        protected via.GameObject TriggerInObjObj;
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName TriggerInObjContainer
            = new ObjectManager.SelectableContainerObjectName();
        
        private TriggerInAction _TriggerInCompo;

        public override void start(via.fsm.ActionArg arg)
        {
            setInit(arg);
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            if (TriggerInObjObj == null)
            {
                setInit(arg);
            }
            //TriggerInObjが触れたら
            if (_TriggerInCompo != null)
            {
                if (_TriggerInCompo.IsOnOverlapping)
                {
                    arg.notifyActionEnd();
                }
            }
        }

        private void setInit(via.fsm.ActionArg arg)
        {
            // 1.GameObjectRef
            GameManager.getGameObject(TriggerInObj, ref TriggerInObjObj);
            // 2.ObjectID
            if (TriggerInObjObj == null)
            {
                GameManager.getCharacter(null, TriggerInObjContainer, ref TriggerInObjObj);
            }
            if (TriggerInObjObj == null)
            {
                return;
            }
            
			// A found component returns early, so the error below is logged only when it is
			// missing.
			_TriggerInCompo = TriggerInObjObj.getComponent<TriggerInAction>();
			if (_TriggerInCompo != null)
			{
				return;
			}

            via.debug.errorLine("トリガーインアクションのコンポーネントが無い！！ ");

        }

    }
}
