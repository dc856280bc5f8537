/*
 * Runs the hide-and-wait mode while the think mode is Sneak and a target exists. On activation it
 * switches the terrain filter to the enemy filter, clears sneak effects and attack eligibility,
 * and reads the wait time from the directive. It then delegates to SneakSet. Two interrupts return
 * the mode to Normal and succeed: a cancel, and a near-warp appear allowed only after the wait
 * time and outside a grapple. If something else changes the mode, processOwn stops navigation and
 * fails.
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
    public class Sneak : Base
    {
        private float SneakWaitTime = 10f;

        public override bool precondition()
        {
            return hasTarget()
                && Context.currentMode == Em3600Think.Mode.Sneak;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);
            MyAction.finishSneakHintEffect();
            MyAction.finishResidentEffect();
            MyStatus.IsSneakAttackable = false;
			// The directive value replaces the default of 10, so the WaitTimer below uses the
			// directive's time.
			SneakWaitTime = Context.currentDirective.SneakModeParam.SneakTime;
			
			//ゴール設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //状態
            SneakSet sneakset = new SneakSet();
            SubGoalUpdater.addBasicGoal(sneakset);

            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //キャンセル処理
            SneakCancel sneakCancel = new SneakCancel() { scoreWeight = 100 };
            sneakCancel.SuccessHandler += () =>
            {
                Context.currentMode = Em3600Think.Mode.Normal;
                sendSuccessEvent();
            };

            SubGoalUpdater.addInterruptGoal(sneakCancel);

            //間合いにプレイヤーが入ったら、強制カウント完了
            NearWarpAppear nearAppear = new NearWarpAppear() { scoreWeight = 100 };
            // The appear cannot fire before SneakWaitTime has passed, nor during a grapple.
            nearAppear.evaluation.addEvaluator(new WaitTimer(SneakWaitTime, false));
			nearAppear.evaluation.addEvaluator(new IsNotGrapple());
			nearAppear.SuccessHandler += () =>
            {
                Context.currentMode = Em3600Think.Mode.Normal;
                sendSuccessEvent();
            };

            SubGoalUpdater.addInterruptGoal(nearAppear);
        }

        protected override bool processOwn()
        {
            // Catches mode changes made outside this goal's own success handlers.
            if (Context.currentMode != Em3600Think.Mode.Sneak)
            {
                Context.navigation.suspend();
                sendFailEvent();
            }
            return false;
        }
    }
}
