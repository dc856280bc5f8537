/*
 * Sets an NPC's breathing condition and speed once and then finishes: start looks up the NPC by
 * NpcObjectID, fetches its NpcBreathController and writes Condition and BreathSpeed to it, and the
 * first update ends the action.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// NPCの呼吸コントローラを操作
    /// </summary>
    [DisplayName("appFsm.NpcBreathSet")]
    public class NpcBreathSet : via.fsm.Action
    {
        [DataMember]
        [Description("対象となるNPCのオブジェクトID")]
        private ObjectID NpcObjectID = new ObjectID();

        [DataMember]
        [Description("NPCのコンディション")]
        private NpcBreathController.ConditionType Condition;

        [DataMember]
        [Description("息遣いのスピード")]
        private float BreathSpeed;

        private GameObject NpcObject;
        private NpcBreathController NpcBreathController;
        
        public override void start(ActionArg arg)
        {
            findBreathController(arg);

            // Skipped when no NPC or no controller was found; the action still ends on its first
            // update.
            if (NpcBreathController)
            {
                NpcBreathController.npcCondition = Condition;
                NpcBreathController.breathSpeed = BreathSpeed;
            }
        }

        public override void update(ActionArg arg)
        {
            // Ends on the first update; the values are written only once, in start.
            arg.notifyActionEnd();
        }

        private void findBreathController(ActionArg arg)
        {
            NpcObject = ObjectManager.Instance.findObjectWithContainer(NpcObjectID, true);
            if (NpcObject == null) return;
            NpcBreathController = NpcObject.getComponent<NpcBreathController>();
            if (NpcBreathController == null) return;
        }
    }
}
