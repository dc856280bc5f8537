/*
 * Top-level hand-mode goal that runs a single Em8000HandBattle subgoal, under first-score
 * selection that is re-evaluated only when permitted.
 */
namespace app.Em8000.Goal.Hand
{
    using app.AI;

    public class Em8000Hand : Em8000HandBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            // 優先度を「上から順に」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // 優先度評価する頻度を「許可されたとき」に設定
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            //--------------- 内部ゴール「Em8000HandBattle」 ---------------
            Em8000HandBattle handBattle = new Em8000HandBattle();
            SubGoalUpdater.addBasicGoal(handBattle);
        }
    }
}
