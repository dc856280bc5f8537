/*
 * Top-level goal for this battle: it registers a finish-move goal and then the main battle goal,
 * with the select cycle set to EveryFrame, and its own processing only returns true. The finish
 * move is gated by IsFinishMove. The main goal carries the same evaluator flagged IsInverse, plus
 * IsDead and IsPLDead flagged IsInverse, so the two goals are set up as opposites on the
 * finish-move condition.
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
    public class Chapter3Battle1 : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            FinishMove finishMove = new FinishMove();
            finishMove.evaluation.addEvaluator(new IsFinishMove());
            SubGoalUpdater.addBasicGoal(finishMove);
            Chapter3Battle1Base chapter3Battle1Base = new Chapter3Battle1Base();
            chapter3Battle1Base.evaluation.addEvaluator(new IsFinishMove
            {
                IsInverse = true
            });



            chapter3Battle1Base.evaluation.addEvaluator(new IsDead
            {
                IsInverse = true
            });

            chapter3Battle1Base.evaluation.addEvaluator(new IsPLDead
            {
                IsInverse = true
            });
            SubGoalUpdater.addBasicGoal(chapter3Battle1Base);
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
