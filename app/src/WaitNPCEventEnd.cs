/*
 * FSM action that captures the flow hash of the owner's GimmickActiveControl at start, then on
 * each update ends once the game flow manager reports the event for that hash as ended.
 */
using System;
using app.fsm;

namespace app
{
    public class WaitNPCEventEnd : via.fsm.Action
    {
        private uint HashValue;

        public override void start(via.fsm.ActionArg arg)
        {
            var gimmickCtrl = arg.OwnerGameObject.getComponent<GimmickActiveControl>();
            // Without the component, HashValue keeps its previous value, zero on first use.
            if (gimmickCtrl != null)
            {
                HashValue = gimmickCtrl.FlowHash;
            }
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (GameFlowFsmManager.Instance == null)
            {
                return;
            }
            if (GameFlowFsmManager.Instance.isEventEnded(HashValue))
            {
                arg.notifyActionEnd();
            }
        }
    }
}
