/*
 * Makes the owner object's layer 0 play the same bank and motion IDs as its parent's layer 0.
 * start caches both Motion components. update copies the IDs whenever the parent's layer reports
 * the checked state value, and does nothing if either Motion is missing.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

namespace app.fsm
{
    // 親さんからidをもらうよ
    [FsmDisplayName("ParentMotionIdSync")]
    [DisplayName("appFsm.ParentMotionIdSync")]
    public class MotionIdSync : via.fsm.Action
    {
        private Motion ParentMotion;
        private Motion OwnerMotion;

        public override void start(ActionArg arg)
        {
            OwnerMotion = arg.OwnerGameObject.getComponent<Motion>();
            var parent = arg.OwnerGameObject.Transform.Parent;
            if (parent)
            {
                ParentMotion = parent.GameObject.getComponent<Motion>();
            }
        }
        public override void update(ActionArg arg)
        {
            if (ParentMotion == null) return;
            if (OwnerMotion == null) return;
            TreeLayer tl = ParentMotion.getLayerApp(0);
            if ((int)tl.MotionState == 128)
            {
                uint bankId = tl.MotionBankID;
                uint motionId = tl.MotionID;

                ChangeMotionParam cm = new ChangeMotionParam();
                cm.clear();
                cm.BankID = bankId;
                cm.MotionID = motionId;
                // The owner's motion is changed without stopping its motion FSM, and the change is
                // requested again on every such update, not only when the IDs differ.
                cm.IsStopMotionFsm = false;                 // モーションFSMを停止しない

                OwnerMotion.changeMotionApp(0, cm);
            }
        }
    }
}
