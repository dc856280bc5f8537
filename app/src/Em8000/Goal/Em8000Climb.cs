/*
 * Climbing goal: it queues one stick action aimed at the current target, waits for permission to
 * run it, and passes that action's success or failure straight up as its own result.
 */
namespace app.Em8000.Goal
{
    using app.AI;

    /// <summary>
    /// 上り用ゴール
    /// </summary>
    public class Em8000Climb : Em8000UpDownBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // 優先度を「ステップ順」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            // 優先度評価する頻度を「許可されたとき」に設定
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            var action = new app.AI.CommonGoal.ActionWithStick();
            action.DoWaitPermitted = true;
            action.StickDirection = getTargetDirection();
            // Em8000Descend uses a different code with the same setup; only the code and the
            // selection settings tell the two goals apart.
            action.ActionCode = new ActionCode(30);

            action.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            action.FailHandler += () =>
            {
                sendFailEvent();
            };

            SubGoalUpdater.addBasicGoal(action);
        }
    }
}
