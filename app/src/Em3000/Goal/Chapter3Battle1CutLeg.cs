/*
 * Order-driven goal that is eligible only while the action controller's IsCutLeg flag is set. It
 * runs a single base goal for the cut-leg phase, gated by IsDead and IsPLDead flagged IsInverse,
 * with the select cycle set to EveryFrame. Because it derives from OrderBase, ending it reports
 * the order result and clears the order; its own processing only returns true.
 */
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
    public class Chapter3Battle1CutLeg : OrderBase
    {
        public override bool precondition()
        {
            return this.MyAction.IsCutLeg;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            Chapter3Battle1CutLegBase chapter3Battle1CutLegBase = new Chapter3Battle1CutLegBase();



            chapter3Battle1CutLegBase.evaluation.addEvaluator(new IsDead
            {
                IsInverse = true
            });

            chapter3Battle1CutLegBase.evaluation.addEvaluator(new IsPLDead
            {
                IsInverse = true
            });
            SubGoalUpdater.addBasicGoal(chapter3Battle1CutLegBase);
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
