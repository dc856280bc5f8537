/*
 * Goal that is eligible only when a target exists. With the select mode set to FirstScore and the
 * cycle to EveryFrame, it runs the cut-leg short-attack base goal, gated by IsAttackDelayEnd, as
 * its sole basic goal. Its own processing only returns true, so ending it is left to the goal
 * system.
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
    public class Chapter3Battle1CutLegShort : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            Chapter3Battle1CutLegShortBase chapter3Battle1CutLegShortBase = new Chapter3Battle1CutLegShortBase();
            chapter3Battle1CutLegShortBase.evaluation.addEvaluator(new IsAttackDelayEnd());
            SubGoalUpdater.addBasicGoal(chapter3Battle1CutLegShortBase);
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
