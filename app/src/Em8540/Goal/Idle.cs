/*
 * Em8540 idle goal: each activation pushes a common Action sub-goal carrying the Idle action code,
 * and processOwn returns false so it keeps running.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;

namespace app.Em8540.Goal
{
    public class Idle : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var goal = new app.AI.CommonGoal.Action();
            goal.ActionCode = new ActionCode(Action.ActionNo.Idle);
            SubGoalUpdater.addBasicGoal(goal);
        }
        protected override bool processOwn()
        {
            return false;
        }
    }
}
