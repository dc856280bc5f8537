/*
 * Em8540 thinking component. After the base target update it always targets the player. It builds
 * a root goal list whose only basic goal is Battle3, chosen with Mode.FirstScore and
 * Cycle.Permitted.
 */
using via;
using via.attribute;
using app;
using app.AI;
using static app.AI.Evaluator;
using app.Em8540.Goal;
using app.Em8540;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540Think : EnemyThinkBase
    {
        protected override void updateTarget()
        {
            base.updateTarget();
            // Replaces whatever the base update chose, so the target is the player after every
            // update.
            this._Target = GameManager.getPlayer();
        }

        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();
            // Runs before the select setting and goal are assigned; the second argument is passed
            // as null.
            GoalUpdater.setup(this, null);

            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting();
            GoalUpdater.basicGoalSelectSetting.selectMode = GoalArbitrator.Mode.FirstScore;
            GoalUpdater.basicGoalSelectSetting.selectCycle = GoalArbitrator.Cycle.Permitted;

            var battle3 = new app.Em8540.Goal.Battle3();
            GoalUpdater.addBasicGoal(battle3);
        }
    }
}
