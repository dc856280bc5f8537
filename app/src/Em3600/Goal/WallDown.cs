/*
 * Wall-mode goal that runs one action with code 28. When the action requests its command, it
 * issues WallDown at full stick strength along the context's currentTargetWallDownNormal. It
 * succeeds when the action succeeds.
 */
using via;

using app.AI.CommonGoal;
using app;
using app.AI;

using app.Command;


namespace app.Em3600.Goal {

    /// <summary>
    /// 壁下降ゴール
    /// </summary>
    public class WallDown : Base {

        public override bool precondition() {
            return this.Context.currentMode == Em3600Think.Mode.Wall;
        }

        protected override void activateOwn() {

            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            AI.CommonGoal.Action action = new AI.CommonGoal.Action();
            action.ActionCode = new ActionCode(28);

            action.RequestHandler += (code) => {
                // The stored normal is used as given, whereas WallUp negates its normal. The
                // vector is read at request time, not at activation.
                this.MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.WallDown, 1.0f, this.Context.currentMotherWallInfo.currentTargetWallDownNormal);
            };

            action.SuccessHandler += () => {
                this.sendSuccessEvent();
            };
            this.SubGoalUpdater.addBasicGoal(action);
        }

    }
}
