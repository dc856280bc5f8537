/*
 * Plays one entry action for useHole and succeeds when that action succeeds. The goal is eligible
 * only once useHole has been assigned.
 */
using app.AI;
using app.AI.CommonGoal;
using via;

namespace app.Em3600.Goal {

    /// <summary>
    /// 出現後、入り口へ下がるゴール
    /// </summary>
    public class LerpAfterAppear : Base {

        public MotherHolePoint useHole {
            get;
            set;
        }

        public override bool precondition() {
            return this.useHole != null;
        }

        protected override void activateOwn() {
            // Step mode runs the single basic goal in sequence. processOwn never finishes the goal
            // itself.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            AI.CommonGoal.Action action = new AI.CommonGoal.Action() { DoWaitPermitted = true};
            // Reads AppearList[0], so useHole must have a non-empty AppearList. The precondition
            // only checks that useHole is non-null.
            action.ActionCode = new ActionCode(23, (int)this.useHole.AppearList[0]);
            action.SuccessHandler += () => {
                // This success event is the only way the goal completes.
                this.sendSuccessEvent();
            };
            this.SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn() {
            return false;
        }

    }
}
