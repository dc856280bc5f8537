/*
 * A flow-machine action that sets Enabled on the GateSet of a referenced object and then ends.
 */
using System;
using via;
using via.physics;
using via.fsm;
using via.attribute;
using Action = via.fsm.Action;

namespace app
{
    /// <summary>
    /// ゲートの有効無効を切り替えます
    /// </summary>
    public class GateEnableConrol : Action
    {
        public GameObjectRef TargetObject;

        public bool SetEnable;

        public override void start(ActionArg arg)
        {
            mainFunc(arg);
        }

        public override void update(ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                mainFunc(arg);
            }
        }

        private void mainFunc(ActionArg arg)
        {
            // An unset reference ends the action with no change. A set reference whose target has
            // not resolved yet leaves the action running, and update retries each frame until the
            // target appears.
            if (!TargetObject.IsEmpty && TargetObject.Target != null)
            {
                GateSet gs = TargetObject.Target.getComponent<GateSet>();
                if (gs != null)
                {
                    gs.Enabled = SetEnable;
                }
                arg.notifyActionEnd();
            }
            else if (TargetObject.IsEmpty)
            {
                arg.notifyActionEnd();
            }
        }
    }
}
