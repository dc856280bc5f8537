/*
 * FSM action that resolves a timeline object and sets its Timeline component to STOP, ending as
 * soon as that succeeds. Lookup tries the GameObjectRef, then the container with no object id;
 * start and each later update retry until the component is found, and the object stays cached once
 * resolved.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.TimeLineStop")]
    public class TimeLineStop : via.fsm.Action
    {
        public via.GameObjectRef TimeLineObj;
        protected via.GameObject TimeLineObjObj;

        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName TimeLineObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        private via.timeline.Timeline _Comp;

        public override void start(via.fsm.ActionArg arg)
        {
            requestKick(arg);
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                requestKick(arg);
            }
        }

        public void requestKick(via.fsm.ActionArg arg)
        {
            if (TimeLineObjObj == null)
            {
                GameManager.getGameObject(TimeLineObj, ref TimeLineObjObj);
            }
            if (TimeLineObjObj == null)
            {
                // Falls back to a container-only lookup, passing null where other actions pass an
                // ObjectID.
                GameManager.getCharacter(null, TimeLineObjContainer, ref TimeLineObjObj);
            }

            if (TimeLineObjObj != null)
            {
                _Comp = TimeLineObjObj.getComponent<via.timeline.Timeline>();
                if (_Comp != null)
                {
                    _Comp.PlayState = via.timeline.PlayState.STOP;
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
