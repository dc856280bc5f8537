/*
 * FSM action that finds a timeline object and an optional bind target, binds the target to the
 * Timeline component and sets it playing. Each object is resolved first through its GameObjectRef
 * and then through an ObjectID and container lookup. Resolution runs in start and again on each
 * update while the timeline object is unresolved; once playing, update ends the action when the
 * timeline reaches END, unless NoWaitActionEnd already ended it.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.TimeLinePlay")]
    public class TimeLinePlay : via.fsm.Action
    {
        public via.GameObjectRef TimeLineObj;
        protected via.GameObject TimeLineObjObj;

        public via.GameObjectRef BindObj;
        protected via.GameObject BindObjObj;

        [via.attribute.Description("タイムラインの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        [via.attribute.DataMember]
        private ObjectID TimeLineObjID = new ObjectID();
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName TimeLineObjContainer
            = new ObjectManager.SelectableContainerObjectName();
        [via.attribute.DataMember]
        private ObjectID BindObjID = new ObjectID();
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName BindObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        private via.timeline.Timeline _Comp;

        public override void start(via.fsm.ActionArg arg)
        {
            setInit(arg);
        }

        /// <summary>
        /// Fetches the Timeline component each call and caches it in _Comp for update; binding
        /// happens only when a bind object was resolved, and nothing happens without a timeline
        /// object or component.
        /// </summary>
        public void requestKick()
        {
            if (TimeLineObjObj != null)
            {
                _Comp = TimeLineObjObj.getComponent<via.timeline.Timeline>();
                if (_Comp != null)
                {
                    if (BindObjObj)
                    {
                        _Comp.bind(BindObjObj);
                    }
                    _Comp.PlayState = via.timeline.PlayState.PLAYING;
                }
            }
        }

        public override void update(via.fsm.ActionArg arg)
        {
            // Stops work once the action has finished, including after an early end from
            // NoWaitActionEnd.
            if (arg.DoneAction)
            {
                return;
            }
            if (TimeLineObjObj == null)
            {
                setInit(arg);
            }
            if (!NoWaitActionEnd)
            {
                if (_Comp != null)
                {
                    if (_Comp.PlayState == via.timeline.PlayState.END)
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Returns before binding or playing when no timeline object is found, leaving update to
        /// retry next frame; a failed bind lookup does not stop playback.
        /// </summary>
        private void setInit(via.fsm.ActionArg arg)
        {
            // 1.GameObjectRef
            GameManager.getGameObject(TimeLineObj, ref TimeLineObjObj);
            // 2.ObjectID
            if (TimeLineObjObj == null)
            {
                GameManager.getCharacter(TimeLineObjID, TimeLineObjContainer, ref TimeLineObjObj);
            }
            if (TimeLineObjObj == null)
            {
                return;
            }
            // BiddObj 1.GameObjectRef
            GameManager.getGameObject(BindObj, ref BindObjObj);
            // BiddObj 2.ObjectID
            if (BindObjObj == null)
            {
                GameManager.getCharacter(BindObjID, BindObjContainer, ref BindObjObj);
            }
            
            requestKick();

            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }
    }
}
