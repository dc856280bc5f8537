/*
 * Close-range goals for this enemy. ComboAttack plays action code 15 against the current target
 * once there is a target and the enemy is not grappling. SideStep offers a left and a right step
 * as competing sub-goals, each given a random score weight. Evaluators keep it from stepping
 * toward a nearby wall on that side. When SideStep ends, it resets the shared side-step threshold
 * to zero.
 */
namespace app.Em3600.Goal
{
    /// <summary>
    /// コンボ攻撃
    /// </summary>
    public class ComboAttack : Base
    {
        public override bool precondition()
        {
            // 相手
            return (hasTarget() && !MyStatus.IsGrapple);
        }

        protected override void activateOwn()
        {
            // Only one child is added, so the goal ends as soon as the combo action reports
            // success.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            // 攻撃
            var attack = new app.AI.CommonGoal.ActionTarget
            {
                // 攻撃コード
                ActionCode = new ActionCode(15),
                // ターゲット情報
                Target = Context.Target,
                // DoWaitを許可する
                DoWaitPermitted = true
            };
            // 攻撃成功時
            attack.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(attack);
        }

        protected override bool processOwn()
        {
            return (false);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// 横ステップ
    /// </summary>
    public class SideStep : Base
    {
        public override bool precondition()
        {
            // 横ステップ可能ならば
            return (MyStatus.IsCanSideStep);
        }

        protected override void activateOwn()
        {
            // Each step gets an independent random weight from 1 to 100, so under HighScore mode
            // the choice between left and right changes from one activation to the next.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;

            // 左横ステップコマンドID
            var action1 = Em3600.Action.Step.Type.StepL;
            // 右横ステップコマンドID
            var action2 = Em3600.Action.Step.Type.StepR;

            // 四足時なら
            if (Context.currentLegState == Em3600Think.LegState.FourLeg)
            {
                // 左横ステップ(速い)コマンドID
                action1 = Em3600.Action.Step.Type.StepLFourLeg;
                // 右横ステップ(速い)コマンドID
                action2 = Em3600.Action.Step.Type.StepRFourLeg;
            }
            // 二足時かつ攻撃フェイズなら
            else if (Context.currentLegState == Em3600Think.LegState.TwoLeg && Context.currentPhase != Em3600Think.Phase.Sneak)
            {
                // 左横ステップ(速い)コマンドID
                action1 = Em3600.Action.Step.Type.StepLFast;
                // 右横ステップ(速い)コマンドID
                action2 = Em3600.Action.Step.Type.StepRFast;
            }

            // 左横ステップ
            var stepLeft = new app.Em3600.Goal.Step
            {
                // ランダムでスコアを補正
                scoreWeight = app.Util.getRandF(1.00f, 100.0f)
            };
            // Four leg mode uses its own steps; on two legs, the fast steps are used in every
            // phase except Sneak.
            stepLeft.StepType = action1;
            // 壁に近くない
            stepLeft.evaluation.addEvaluator(new Em3600.Evaluator.IsNearWallLeft { IsInverse = true });
            // 成功時
            stepLeft.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(stepLeft);
            // 右横ステップ
            var stepRight = new app.Em3600.Goal.Step
            {
                // ランダムでスコアを補正
                scoreWeight = app.Util.getRandF(1.00f, 100.0f)
            };
            stepRight.StepType = action2;
            // 壁に近くない
            stepRight.evaluation.addEvaluator(new Em3600.Evaluator.IsNearWallRight { IsInverse = true });
            // 成功時
            stepRight.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(stepRight);
        }

        protected override bool processOwn()
        {
            // Unlike the other goals here, which return false, this one returns true on every
            // frame.
            return (true);
        }

        protected override void terminateOwn()
        {
            // 発動閾値をゼロにする
            Context.currentSideStepActionInfo.sideStepThreshold = 0.0f;
            base.terminateOwn();
        }
    }
}
