/*
 * Sets up the Em3300 think with one basic goal, Idle, selected in FirstScore mode, and no
 * interrupt goals.
 */
using via;
using via.attribute;

namespace app.Em3300 {
    public class Em3300Think : EnemyThinkBase {
        protected override void setupGoals() {
            base.setupGoals();
            GoalUpdater.setup(this, null);
            // Setting Goal
            GoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            //// 通常
            GoalUpdater.addBasicGoal(new app.Em3300.Goal.Idle());
        }
    }
}
