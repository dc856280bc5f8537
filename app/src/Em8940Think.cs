/*
 * Think component for Em8940 that forces the player as its target and configures FirstScore goal
 * selection without adding any goals itself. The other lifecycle overrides only call the base.
 */
using app;
using app.AI;
using app.Em8940;
using app.Em8940.Goal;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーの思考処理です。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8940/")]
    public class Em8940Think : EnemyThinkBase
    {
        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
        }

        protected override void updateTarget()
        {
            base.updateTarget();

            // This runs after base.updateTarget, so the player replaces whatever target the base
            // chose.
            this._Target = GameManager.getPlayer();
        }

        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this);

            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
        }
    }
}
