/*
 * Picks one timeline object at random from a list of object containers, binds it to a target
 * object and starts its playback as an FSM action. start runs setInit once. update reruns setInit
 * on each frame while no timeline object has been found. Unless NoWaitActionEnd is set, update
 * then ends the action once the timeline reports END. The fields TimeLineObj, BindObjTemp and Comp
 * carry the lookup results from setInit to update.
 */
using System.Collections.Generic;

namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.TimeLineRandomPlay")]
    public class TimeLineRandomPlay : via.fsm.Action
    {
        /// <summary>
        /// Container used to find the bind target when BindObj has no target.
        /// </summary>
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName BindObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        [via.attribute.DataMember]
        public List<ObjectManager.SelectableContainerObjectName> TimeLineObjContainerList
            = new List<ObjectManager.SelectableContainerObjectName>();

        public via.GameObjectRef BindObj;

        /// <summary>
        /// When true, setInit ends the action as soon as a timeline object is found, and update
        /// skips its END check.
        /// </summary>
        [via.attribute.Description("タイムラインの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        private via.GameObject TimeLineObj;
        private via.GameObject BindObjTemp;
        private via.timeline.Timeline Comp;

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
            if (TimeLineObj == null)
            {
                // Each retry draws a fresh random index, so a failed lookup may be followed by a
                // different entry.
                setInit(arg);
            }
            if (!NoWaitActionEnd)
            {
                // If the found object has no Timeline component, Comp stays null and update never
                // ends the action.
                if (Comp != null)
                {
                    if (Comp.PlayState == via.timeline.PlayState.END)
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }

        /// <summary>
        /// An empty or null list returns early, and update retries every frame, so the action never
        /// ends.
        /// </summary>
        private void setInit(via.fsm.ActionArg arg)
        {
            if (TimeLineObjContainerList == null || TimeLineObjContainerList.Count == 0)
            {
                return;
            }
            // Picks a uniform-ish index by modulo; e.g. 3 entries and a random value of 10 choose
            // index 1.
            uint randomIndex = (via.random.genU32() % (uint)TimeLineObjContainerList.Count);
            ObjectManager.SelectableContainerObjectName objectContainer = TimeLineObjContainerList[(int)randomIndex];
            // The container lookups take no ObjectID, unlike TimeLinePlay.
            GameManager.getCharacter(null, objectContainer, ref TimeLineObj);
            GameManager.getCharacter(null, BindObjContainer, ref BindObjTemp);
            if (TimeLineObj == null)
            {
                return;
            }

            Comp = TimeLineObj.getComponent<via.timeline.Timeline>();
            if (Comp != null)
            {
                // A directly set BindObj wins over the object found by container.
                if (BindObj.Target != null)
                {
                    Comp.bind(BindObj.Target);
                }
                else if(BindObjTemp != null)
                {
                    Comp.bind(BindObjTemp);
                }
                // Playback is started only after binding, so the bound object is already attached
                // when the timeline runs.
                Comp.PlayState = via.timeline.PlayState.PLAYING;
            }

            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }
    }
}
