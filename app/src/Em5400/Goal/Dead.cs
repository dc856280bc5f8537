/*
 * Queues the dead action once the status requests death: one basic action with the Dead action
 * number, typed DeadSelect unless the controller holds a stored dead type.
 */
using app.AI.CommonGoal;
using app.Command;

namespace app.Em5400.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class Dead : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsDeadRequest;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            Action basic = new Action();
            ActionCode code = new ActionCode(ActionType.Dead, (int)Em5400.Action.Dead.Type.DeadSelect);
           
            // A stored dead type of -1 means none was set, and the generic DeadSelect code is
            // kept.
            int deadType = MyAction.DeadType;
            if(deadType != -1)
            {
                // The stored type replaces DeadSelect; for example, 0 requests Burn directly,
                // which the action then plays as a fall or a ground death by IsFly.
                code.Type = deadType;
            }

            basic.ActionCode = code;
            SubGoalUpdater.addBasicGoal(basic);
        }
        protected override bool processOwn()
        {
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
