/*
 * Em8510's think. It sets up the goal updater with no memory object, FirstScore selection on the
 * Permitted cycle, and LastBattle as its only basic goal.
 */
using app.AI;
using via.attribute;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8510Think : EnemyThinkBase
    {
        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this, null);

            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.Permitted };

            GoalUpdater.addBasicGoal(new Em8510.Goal.LastBattle());
        }
    }
}
