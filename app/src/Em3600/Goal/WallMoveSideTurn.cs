/*
 * Turns the enemy sideways during wall movement when it is moving and has neither floor nor wall
 * ahead. It turns toward the navigation destination captured at activation, succeeds when the turn
 * does, and then sleeps for 1.0 on termination.
 */
using via;
using app.AI.CommonGoal;
using app;
using app.AI;

namespace app.Em3600.Goal {

    /// <summary>
    /// 壁移動横ターンゴール
    /// </summary>
    public class WallMoveSideTurn : Base {

        public override bool precondition() {
            // All three must hold. Example: moving with a wall ahead makes the goal ineligible.
            return this.MyStatus.IsMove && !this.MyAction.IsFowardFloor && !this.MyAction.IsFowardWall;
        }

        protected override void activateOwn() {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Permitted cycle: the basic goal is re-selected only when the arbitrator allows it.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            // The destination is copied once. Later navigation changes do not redirect this turn.
            AITarget aitarget = new AITarget()
            {
                TargetPos = this.Context.navigation.currentDestination
            };
            Turn turnGoal = new Turn(aitarget);
            turnGoal.SuccessHandler += () => {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(turnGoal);
        }

        protected override bool processOwn() {
            return false;
        }

        protected override void terminateOwn() {
            base.terminateOwn();

            // The sleep applies on every termination, success or not, which keeps the turn from
            // being re-selected immediately.
            this.toSleep(1.0f);
        }
    }
}
