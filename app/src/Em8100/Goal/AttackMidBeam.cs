/*
 * Starts one near attack whose variant depends on which side the target is on. On activation it
 * switches sub-goal selection to step mode and picks variant 4 or 5 with a 180-degree right-side
 * test against the target. It then queues a single Action sub-goal carrying that code.
 * Combo.attack uses the same two variants for a first strike over a beam.
 */
using System;
using via;
using via.navigation;
using via.behaviortree;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class AttackMidBeam : Base
    {
        private ActionCode _ActionCode;

        /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            // Activation reads Context.Target's transform, so this goal may start only while a
            // target exists.
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ///////////////////

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            //// アクションのコード
            if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180))
            {
                // 左回り
                _ActionCode = new ActionCode(Action.Kind.AttackNear, 4);
            }
            else
            {
                // 右回り
                _ActionCode = new ActionCode(Action.Kind.AttackNear, 5);
            }

            // ゴールセット
            AI.CommonGoal.Action ActionGoal = new AI.CommonGoal.Action();
            ActionGoal.ActionCode = _ActionCode;
            SubGoalUpdater.addBasicGoal(ActionGoal);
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
