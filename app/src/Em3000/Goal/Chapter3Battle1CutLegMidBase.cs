/*
 * Runs one StepIn basic goal for the mid cut-leg attack, using FirstScore selection with the
 * Permitted cycle. processOwn and terminateOwn add nothing beyond the base calls.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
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
    public class Chapter3Battle1CutLegMidBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // Mid type 0 is set before the evaluator below, which accepts only 0, so the step-in
            // qualifies.
            this.MyAction.ActionMidType = 0;
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            StepIn stepIn = new StepIn();
            // The list has a single element, so the accepted set of mid types is exactly 0, the
            // value written just above.
            List<int> list = new List<int>();
            list.Add(0);
            stepIn.evaluation.addEvaluator(new IsCheckActionMid(list));
            SubGoalUpdater.addBasicGoal(stepIn);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
