/*
 * Em8900 death goal: activation lets the base capture the target and its player order, then queues
 * one Dead action sub-goal; process reports no completion on every tick.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;

namespace app.Em8900.Goal
{
    /// <summary>
    /// Requests the Dead action and never completes.
    /// </summary>
    public class Dead : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            var goal = new app.AI.CommonGoal.Action();
            goal.ActionCode = new ActionCode(Action.ActionNo.Dead);
            SubGoalUpdater.addBasicGoal(goal);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
