/*
 * Sets up the top-level battle goal. On activation it makes the sub-goal updater reselect on every
 * frame in first-score mode and registers one BattleBase sub-goal. That sub-goal carries two
 * inverted evaluators, so it is gated on this enemy not being dead and the player not being dead.
 */
using via;
using via.navigation;
using via.behaviortree;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class Battle : Base
    {
        public enum Message
        {
            Non,
            AppearEnd, // 出現アニメーション終了
            Battle1, // 戦闘検索アニメ　１
            Battle2, // 戦闘検索アニメ　２
        }


        /////////////////////////////////

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            /////////////////////////////////

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
            // 戦闘優先優先
            BattleBase battleBase = new BattleBase();
            battleBase.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            battleBase.evaluation.addEvaluator(new IsPLDead() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(battleBase);
        }

        // 継続的に行うか調べる
        protected override bool processOwn()
        {
            // No condition is checked; true is returned on every call.
            return true;
        }
    }
}
