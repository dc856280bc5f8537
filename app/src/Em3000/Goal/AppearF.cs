/*
 * Plays the front appearance once. When IsAppearF is set, activation queues a single Appear action
 * of the Front type. Ending the goal clears the flag, so precondition turns false and the goal
 * cannot be picked again until the flag is set anew.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 出待ち前展開
    /// </summary>
    public class AppearF : Base
    {
        public override bool precondition()
        {
            return MyAction.IsAppearF;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            AI.CommonGoal.Action goal = new AI.CommonGoal.Action()
            {
                ActionCode = new ActionCode((int)Action.ActionNo.Appear, (int)Action.Appear.Type.Front),
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            MyAction.IsAppearF = false;
        }
    }
}
