/*
 * GameEventTarget lets a character leave an event by switching its Fsm to a state named after that
 * event. setEventEndState checks that the given motion layer is jacked and takes the object that
 * jacked it. If that object has a GameEventAction and its parent has a GameEventSetting, the
 * parent's name is used as the state name. Motion and Fsm are fetched at awake, and the component
 * disables itself if either is missing.
 */
using via;
using via.attribute;
using via.fsm;
using via.motion;

namespace app
{
    public class GameEventTarget : DoomsBehavior
    {
        /// <summary>
        /// Does nothing when the layer is not jacked or when the Fsm has no state with the found
        /// name.
        /// </summary>
        public void setEventEndState(int layerIndex)
        {
            TreeLayer layer = Motion.getLayerApp(layerIndex);
            if (layer.Jacked == false)
            {
                return;
            }

            var stateName = searchEventName(layer.JackFrom);
            if (Fsm.hasState(stateName))
            {
                Fsm.setCurrentState(stateName);
            }
        }

        private class MotionTagHash
        {
            public static readonly uint End = MotionDelegate.makeHash("End");
        }

        Motion Motion;
        Fsm Fsm;

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }
        protected override void doStart()
        {
            base.doStart();
        }

       private void gatherComponents()
        {
            Motion = GameObject.getComponent<Motion>();
            Fsm = GameObject.getSameComponent<Fsm>();
            if(Motion == null || Fsm == null)
            {
                Enabled = false;
                return;
            }
        }

        private string searchEventName(via.GameObject jackObject)
        {
            // 自分が発火対象のイベントであるか調べる
            var eventAction = jackObject.getComponent<GameEventAction>();
            if (eventAction == null)
            {
                return "";
            }

            // 親のイベント名を取得する
            GameObject parent = Util.getParentObject(jackObject);
            var setteing = parent.getComponent<GameEventSetting>();
            if (setteing == null)
            {
                return "";
            }
            // The parent's name is the event name, the same value GameEventSetting.eventName
            // returns.
            return parent.Name;
        }

    }
}
