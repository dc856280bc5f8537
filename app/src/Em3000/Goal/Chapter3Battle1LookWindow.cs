/*
 * Goal that is eligible while IsAppearLookWindow is set; it runs one fixed action in Step mode.
 */
using System;
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1LookWindow : Base
    {
        public override bool precondition()
        {
            return this.MyAction.IsAppearLookWindow;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action
            {
                ActionCode = new ActionCode(26)
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Clearing the flag on termination makes the precondition fail afterwards, so the goal
            // does not qualify again until the flag is set anew.
            this.MyAction.IsAppearLookWindow = false;
        }
    }
}
