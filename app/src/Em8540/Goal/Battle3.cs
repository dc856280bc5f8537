/*
 * Top Em8540 battle goal. On activation it sets its sub-goal arbitrator to Mode.FirstScore with
 * Cycle.Permitted and adds one Idle sub-goal. processOwn returns false, so this goal never reports
 * completion itself.
 */
using via;
using app.AI;
using static app.AI.Evaluator;

namespace app.Em8540.Goal
{
    public class Battle3 : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var target = new AITarget();
            target.TargetObj = this.target;

            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting();
            SubGoalUpdater.basicGoalSelectSetting.selectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectSetting.selectCycle = GoalArbitrator.Cycle.Permitted;

            var idle = new app.Em8540.Goal.Idle();
            SubGoalUpdater.addBasicGoal(idle);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
