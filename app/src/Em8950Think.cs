/*
 * AI think component for Em8950 whose lifecycle overrides only defer to the base. It differs in
 * two ways: it sets the player from GameManager.getPlayer as the target after the base target
 * update, and it sets up the goal updater with no extra data to choose goals in FirstScore mode on
 * a Permitted cycle.
 */
using via;
using via.attribute;
using via.timeline;
using via.navigation;
using via.render;
using app;
using app.Collision;
using app.AI;
using static app.AI.GoalArbitrator;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8950/")]
    public class Em8950Think : EnemyThinkBase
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
            // Overwrites whatever target the base update chose, so the player is the target after
            // every target update.
            this._Target = GameManager.getPlayer();
        }
        
        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();
            this.GoalUpdater.setup(this, null);
            this.GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
        }

    }
}
