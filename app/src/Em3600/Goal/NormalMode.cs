/*
 * Configurable normal-mode attacks. NormalAttackBase turns a directive's AttackConditionParam into
 * an evaluator list, a score weight, a cooldown and an enable flag. The caller must assign MyGoal,
 * which is run as the single child once the goal is activated. When the goal terminates, it sleeps
 * for the configured interval. The two-leg and four-leg subclasses only add a leg-mode evaluator
 * on top of these.
 */
namespace app.Em3600.Goal
{
    public abstract class NormalAttackBase : Base
    {
        // 攻撃ゴール
        public app.AI.AIGoal<Em3600Think> MyGoal;

        // 攻撃間隔
        private float Interval;

        // 使用判定
        private bool IsUse;

        /// <summary>
        /// Each optional condition in param adds its evaluator only when its own IsUse flag is set.
        /// The not-grappling, ground-attack-interval and target-not-on-ladder checks are added
        /// every time.
        /// </summary>
        public NormalAttackBase(app.AI.AITarget target, Em3600Directive.AttackConditionParam param, bool isSameHeight = true, bool isRayChackTarget = true)
        {
            // 攻撃距離条件
            if (param.InRange.IsUse)
            {
                evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(target, param.InRange.Paramater, false));
            }
            // 攻撃距離条件
            if (param.OutRange.IsUse)
            {
                evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(target, param.OutRange.Paramater, false));
            }

            // 前角度条件
            if (param.FrontAngle.IsUse)
            {
                evaluation.addEvaluator(new Evaluator.IsFront(target, param.FrontAngle.Paramater));
            }
            // 背角度条件
            if (param.BackAngle.IsUse)
            {
                evaluation.addEvaluator(new Evaluator.IsBack(target, param.BackAngle.Paramater));
            }
            // 左角度条件
            if (param.LeftAngle.IsUse)
            {
                evaluation.addEvaluator(new Evaluator.IsLeft(target, param.LeftAngle.Paramater));
            }
            // 右角度条件
            if (param.RightAngle.IsUse)
            {
                evaluation.addEvaluator(new Evaluator.IsRight(target, param.RightAngle.Paramater));
            }

            // 料立ちではない
            if (param.IsNotStand)
            {
                evaluation.addEvaluator(new Evaluator.IsTargetStand { IsInverse = true });
            }
            // 料座りではない
            if (param.IsNotSit)
            {
                evaluation.addEvaluator(new Evaluator.IsTargetStand());
            }

            // 同じ高さである
            if (isSameHeight)
            {
                // The height check uses a fixed tolerance of 0.5; callers can turn it off by
                // passing isSameHeight false.
                evaluation.addEvaluator(new Evaluator.IsTargetSameHeight(target, 0.5f));
            }

            // 組み付きではない
            evaluation.addEvaluator(new Evaluator.IsNotGrapple());
            // 目線が通る
            if (isRayChackTarget)
            {
                evaluation.addEvaluator(new Evaluator.IsRayCheckPlayer());
            }
            // 硬直維持フレーム以上
            evaluation.addEvaluator(new Evaluator.IsCheckGroundAttackInterval());
            // はしごにのっていない
            evaluation.addEvaluator(new Evaluator.IsTargetLadder { IsInverse = true });

            // 優先度
            this.scoreWeight = 10 - param.Priority;

            // 攻撃間隔
            this.Interval = param.Interval;

            // 利用可能判定
            this.IsUse = param.IsUse;
        }

        public override bool precondition()
        {
            // Also blocked while any attack or grapple attack is running, so a new attack does not
            // start on top of one in progress.
            return (MyGoal != null && IsUse && (!MyStatus.IsAttack && !MyStatus.IsGrappleAttack));
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.addBasicGoal(MyGoal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Sleeps for the param's Interval after each run, however it ended, which acts as the
            // attack's cooldown.
            toSleep(Interval);
        }
    }

    /// <summary>
    /// 二足攻撃
    /// </summary>
    public class TwoLegAttack : NormalAttackBase
    {
        public TwoLegAttack(app.AI.AITarget target, Em3600Directive.AttackConditionParam param, bool isSameHeight = true, bool isRayCheckTarget = true) :
            base(target, param, isSameHeight, isRayCheckTarget)
        {
            // Adds a two-leg-mode check on top of the shared conditions; the height and ray checks
            // still follow the caller's flags.
            evaluation.addEvaluator(new Evaluator.IsTwoLegMode());
        }
    }

    /// <summary>
    /// 四足攻撃
    /// </summary>
    public class FourLegAttack : NormalAttackBase
    {
        public FourLegAttack(app.AI.AITarget target, Em3600Directive.AttackConditionParam param)
            : base(target, param, true, true)
        {
            evaluation.addEvaluator(new Evaluator.IsFourLegMode());
        }
    }
}
