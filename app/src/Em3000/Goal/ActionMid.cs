/*
 * Builds the mid-range decision while a target exists. One ActionMidBase sub-goal is added, and
 * the attack-delay evaluator lets it score only after the delay has ended. That sub-goal re-rolls
 * the mid type and adds the approach. This goal's process step adds no checks of its own.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Mid-range chooser: it re-selects the mid action type and the approach once the attack delay
    /// ends.
    /// </summary>
    public class ActionMid : Base
    {
        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            ActionMidBase actionMid = new ActionMidBase();
            actionMid.evaluation.addEvaluator(new Evaluator.IsAttackDelayEnd());
            this.SubGoalUpdater.addBasicGoal(actionMid);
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
