/*
 * Once there is a target, splits the short-range choice by the target's stance. ActionShortBase
 * handles a standing target and ActionShortCrouch a crouching one, and both wait for
 * IsAttackDelayEnd. The updater uses the EveryFrame cycle rather than the Permitted cycle of its
 * sibling goals, so the choice is re-run each frame.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class ActionShort : Base
    {
        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.EveryFrame;

            ActionShortBase actionMid = new ActionShortBase();
            actionMid.evaluation.addEvaluator(new Evaluator.IsAttackDelayEnd());
            actionMid.evaluation.addEvaluator(new Evaluator.IsTargetCrouch() { IsInverse = true });
            this.SubGoalUpdater.addBasicGoal(actionMid);

            {
                ActionShortCrouch actionCrouch = new ActionShortCrouch();
                actionCrouch.evaluation.addEvaluator(new Evaluator.IsAttackDelayEnd());
                actionCrouch.evaluation.addEvaluator(new Evaluator.IsTargetCrouch());
                this.SubGoalUpdater.addBasicGoal(actionCrouch);
            }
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
