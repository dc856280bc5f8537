/*
 * Performs the zero-distance cut-leg grapple: activation registers a single Grapple basic goal,
 * gated by a facing check, under FirstScore selection with the Permitted cycle. The process and
 * terminate steps add nothing beyond the base calls.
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
    /// Grapple (variant 0) on a target anywhere in the front 180 degrees.
    /// </summary>
    public class Chapter3Battle1CutLegZeroBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // This AITarget is filled from Context.Target at activation and is used only by the
            // Front check.
            AITarget target = new AITarget
            {
                TargetObj = this.Context.Target
            };
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            Grapple grapple = new Grapple(0);
            grapple.evaluation.addEvaluator(new Front(target, 180f));
            SubGoalUpdater.addBasicGoal(grapple);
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
