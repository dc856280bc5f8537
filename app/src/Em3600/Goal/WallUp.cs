/*
 * Wall-mode goal that runs one action with code 27. When the action requests its command, it
 * issues WallUp at full stick strength along the negated currentTargetWallUpNormal. It succeeds
 * when the action succeeds.
 */
using via;
using app.AI.CommonGoal;
using app;
using app.AI;

using app.Command;

namespace app.Em3600.Goal {

    /// <summary>
    /// 壁上昇ゴール
    /// </summary>
    public class WallUp : Base {

        public override bool precondition() {
            return this.Context.currentMode == Em3600Think.Mode.Wall;
        }

        protected override void activateOwn() {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            AI.CommonGoal.Action action = new AI.CommonGoal.Action();
            action.ActionCode = new ActionCode(27);
            action.RequestHandler += (code) => {
                // The normal is negated here, unlike WallDown, which uses its normal unchanged.
                // The vector is read when the action requests its command.
                this.MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.WallUp, 1.0f, -this.Context.currentMotherWallInfo.currentTargetWallUpNormal);
            };
            action.SuccessHandler += () => {
                this.sendSuccessEvent();
            };
            this.SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn() {
            // Always false. Only the action's success ends this goal.
            return false;
        }

    }
}
