using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonGoal.Scheduler;
using app.AI.CommonGoal.State;
using app.AI.CommonGoal.Switch;
using app.Em3000.Evaluator;
using app.Collision;
using app.Collision.ShapeCast;
using Cpp;
using Cpp.Collections;
using via;
using via.drawframework;
using via.effect;
using via.gui;
using via.ik.action;
using via.@ik.puppet;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Order goal used while the leg is cut; runs the cut-leg loop for as long as both sides live.
    /// </summary>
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



            // Death of either side keeps the cut-leg loop from being chosen.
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
