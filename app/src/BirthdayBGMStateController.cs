/*
 * Caches the FSM component in awake and forwards requested state names to it later.
 */
using System;

namespace app
{
    public class BirthdayBGMStateController : via.Behavior
    {
        [via.attribute.DescriptionAttribute("BGMステートセットが実装されているFSMオブジェクト")]
        public via.GameObjectRef FlowFSM;
        private via.fsm.Fsm FsmComp;

        public override void awake()
        {
            if (!(FlowFSM.IsEmpty) && FlowFSM.Target != null)
            {
                FsmComp = FlowFSM.Target.getComponent<via.fsm.Fsm>();
            }
        }

        public void requestSetState(String name)
        {
            // FsmComp stays null until awake finds a component, so a request made earlier, or with
            // FlowFSM unset, is silently dropped.
            if (FsmComp == null)
            {
                return;
            }
            var request = new via.fsm.SetStateInfo { Name = name };
            FsmComp.setCurrentState(request);
        }
    }
}
