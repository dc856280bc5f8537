/*
 * Descending goal built like Em8000Climb: one stick action toward the current target, whose
 * success or failure becomes this goal's result, but re-evaluated every frame under first-score
 * selection instead of step selection.
 */
namespace app.Em8000.Goal
{
    using app.AI;

    /// <summary>
    /// 下り用ゴール
    /// </summary>
    public class Em8000Descend : Em8000UpDownBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // 優先度を「上から順」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // 優先度の評価を常に行うように設定
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            var action = new app.AI.CommonGoal.ActionWithStick();
            action.DoWaitPermitted = true;
            // The direction is zero when there is no target; see
            // Em8000UpDownBase.getTargetDirection.
            action.StickDirection = getTargetDirection();
            action.ActionCode = new ActionCode(0x21);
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
