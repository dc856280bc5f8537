/*
 * When activated, sets the sub-goal updater to FirstScore with the Permitted cycle and registers
 * Chapter3Battle1CutLegMidBase as its one basic goal, with IsAttackDelayEnd as that goal's only
 * evaluator.
 */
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
    /// <summary>
    /// Wrapper that runs the mid cut-leg step-in only once the attack delay has elapsed.
    /// </summary>
    public class Chapter3Battle1CutLegMid : Base
    {
        public override bool precondition()
        {
            // This goal checks only that a target exists. Distance and facing come from the
            // evaluators the cut-leg loop attached to it.
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            Chapter3Battle1CutLegMidBase chapter3Battle1CutLegMidBase = new Chapter3Battle1CutLegMidBase();
            chapter3Battle1CutLegMidBase.evaluation.addEvaluator(new IsAttackDelayEnd());
            SubGoalUpdater.addBasicGoal(chapter3Battle1CutLegMidBase);
        }

        /// <summary>
        /// The goal itself never sends success or failure.
        /// </summary>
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
