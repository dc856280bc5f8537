/*
 * Moves this enemy to an existence-zone object found near either itself or its target, and turns
 * toward that object. Activation stores the zone's GameObject in Target and queues a MoveToTarget
 * sub-goal that raises this goal's success event on arrival. It also adds a Turn interrupt goal
 * aimed at the same object. If no zone is found, the goal reports failure and adds nothing.
 */
using via;
using via.behaviortree;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class GotoClimb : Base
    {
        /// <summary>
        /// When true, the zone search starts from this enemy's own object; when false, it starts
        /// from the current target.
        /// </summary>
        private bool _IsClimb;

        public GotoClimb(bool _IsClimb = false)
        {
            this._IsClimb = _IsClimb;
        }
        /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ////////////

            MyAction.clearCombo();

            //// 登る場所の検索
            GameObject target = Context.GameObject;
            if(!_IsClimb)
            {
                target = Context.Target;
            }

            EnemyExistZoneGroup findEnemyExsit = MyAction.EnemyExistZone.findNearlyEnemyExist(target);
            if (findEnemyExsit == null)
            {
                // 存在位置がわからないのでしゅーりょー
                sendFailEvent();
                // Returning here leaves no sub-goals queued, so the fail event is the only
                // outcome.
                return;
            }
            Target = findEnemyExsit.GameObject;
            ////////////

            // 目的地のターゲット
            MoveToTarget moveToTarget = new MoveToTarget();
            moveToTarget.target = Target;

            moveToTarget.startupWaitForNav = true;
            // Arrival within 1 unit counts as reached and fires the success handler below.
            moveToTarget.endDistance = 1f;
            // 成功
            moveToTarget.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(moveToTarget);

            {
                // ターゲットの方を向く
                AITarget TargetObj = new AITarget();
                TargetObj.TargetObj = Target;

                Turn targetTurn = new Turn(Target);

                // The turn is gated on the zone object lying outside 90 degrees of the front, idle
                // movement, no damage, a status other than grab, and an ended turn delay.
                targetTurn.evaluation.addEvaluator(new AI.CommonEvaluator.Front(TargetObj, 90) { IsInverse = true });
                targetTurn.evaluation.addEvaluator(new IsMoveIdle());
                targetTurn.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
                targetTurn.evaluation.addEvaluator(new IsBattleStatusGrab() { IsInverse = true });
                targetTurn.evaluation.addEvaluator(new IsTurnDelayEnd());
                SubGoalUpdater.addInterruptGoal(targetTurn);
            }
        }


        // 継続的に行うか調べる
        protected override bool processOwn()
        {
            return true;
        }

        // 活性と非活性を繰り返さない場合のみ
        // 非活性かの最後のフレーム処理
        protected override void terminateOwn()
        {
            // 非活性
            base.terminateOwn();
        }

    }
}
