using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonGoal.Scheduler;
using app.AI.CommonGoal.State;
using app.AI.CommonGoal.Switch;
using app.AI.CommonEvaluator;
using app.Em3000.Evaluator;
using app.AI.ShapeCast;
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
    /// Wrapper that runs the short cut-leg attack only once the attack delay has elapsed;
    /// EveryFrame reselection lets that gate apply right away.
    /// </summary>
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
