/*
 * Forwards state-change requests by name to the Fsm on the FlowFSM target, looked up once in
 * awake; if that target is empty or has no Fsm, FsmComp stays null and every request is ignored.
 */
using via;
using via.attribute;
using via.fsm;
using via.motion;

namespace app
{
    public class AAABGMStateController : Behavior
    {
        [Description("BGMステートセットが実装されているFSMオブジェクト")]
        public GameObjectRef FlowFSM;

        private Fsm FsmComp = null;

        public override void awake()
        {
            if (!FlowFSM.IsEmpty && FlowFSM.Target != null)
            {
                FsmComp = FlowFSM.Target.getComponent<Fsm>();
            }


        }

        public void requestSetState(string name)
        {
            if (FsmComp == null)
            {
                return;
            }

            SetStateInfo info = new SetStateInfo { Name = name };
            FsmComp.setCurrentState(info);
        }


    }
}
