/*
 * Order-level goal that holds while IsRestOrder is set and runs a single subgoal,
 * Chapter3Battle1RestBase, gated by IsDead and IsPLDead with IsInverse set. LeaveStatus is the
 * progress value that Chapter3Battle1Leave writes to the action controller.
 */
using app.AI;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1Rest : OrderBase
    {
        public enum LeaveStatus
        {
            Non,
            Leave,
            Arrive,
        }

        public override bool precondition()
        {
            return MyAction.IsRestOrder;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            var leave = new Chapter3Battle1RestBase();
            leave.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            leave.evaluation.addEvaluator(new IsPLDead() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(leave);


        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
