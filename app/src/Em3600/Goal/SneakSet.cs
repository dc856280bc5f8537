/*
 * Holds the sneaking state while the mode is Sneak. SneakWaitAndAttack is its single basic goal,
 * and its success is passed up. ChangeSneakPointSet is checked every frame as a HighScore
 * interrupt, so the enemy can relocate mid-wait. processOwn fails the goal once the mode leaves
 * Sneak.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Collision;
using app.Command;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 隠れて待つ
    /// </summary>
    public class SneakSet : Base
    {
        public override bool precondition()
        {
            return Context.currentMode == Em3600Think.Mode.Sneak;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //ゴール設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //状態
            SneakWaitAndAttack sneakWaitAndAttack = new SneakWaitAndAttack();
            // Success of the wait-and-attack child ends this goal, letting the parent act on it.
            sneakWaitAndAttack.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(sneakWaitAndAttack);

            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            ChangeSneakPointSet changeSneakPointSet = new ChangeSneakPointSet();
            // A fresh instance on each activation, so its latch and timer start cleared.
            SubGoalUpdater.addInterruptGoal(changeSneakPointSet);
        }

        protected override bool processOwn()
        {
            // A mode change made elsewhere turns into failure here.
            if (Context.currentMode != Em3600Think.Mode.Sneak)
            {
                sendFailEvent();
            }
            return false;
        }
    }
}
