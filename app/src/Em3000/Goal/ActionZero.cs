/*
 * Once there is a target, picks the zero-range behaviour by the target's stance: ActionZeroBase
 * for a standing target and ActionZeroCrouch for a crouching one. Both wait until IsAttackDelayEnd
 * holds. It follows the same pattern as ActionShort, but its updater uses the Permitted cycle
 * instead of re-selecting every frame.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class ActionZero : Base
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

            ActionZeroBase actionZeroBase = new ActionZeroBase();
            actionZeroBase.evaluation.addEvaluator(new Evaluator.IsAttackDelayEnd());
            // IsInverse turns the crouch test around, so only one of the two children can pass it
            // at a time.
            actionZeroBase.evaluation.addEvaluator(new Evaluator.IsTargetCrouch() { IsInverse = true });
            this.SubGoalUpdater.addBasicGoal(actionZeroBase);

            {
                ActionZeroCrouch actionZeroCrouch = new ActionZeroCrouch();
                actionZeroCrouch.evaluation.addEvaluator(new Evaluator.IsAttackDelayEnd());
                actionZeroCrouch.evaluation.addEvaluator(new Evaluator.IsTargetCrouch());
                this.SubGoalUpdater.addBasicGoal(actionZeroCrouch);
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
