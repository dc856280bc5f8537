/*
 * Runs the turn-while-grabbing action toward the target's side. Activation clears the combo state,
 * sets step selection and queues one Action sub-goal with Action.Kind.GrabTurn. The code has no
 * variant when the 180-degree right test on the target is true, and variant 1 otherwise.
 * GrabActionBase adds it in two evaluator-gated forms.
 */
using System;
using via;
using via.behaviortree;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class GrabTurn : Base
    {
        private ActionCode _ActionCode;

        /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            // Activation reads Context.Target's position, so a target must exist before this goal
            // starts.
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ////////////////

            MyAction.clearCombo();

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            
            //// アクションのコード
            if (MathEx.isRightDeg(
                Context.GameObject.Transform, Context.Target.Transform.Position, 180))
            {
                // 左回り
                _ActionCode = new ActionCode(Action.Kind.GrabTurn);
            }
            else // 右回り
            {
                _ActionCode = new ActionCode(Action.Kind.GrabTurn, 1);
            }

            // ゴールセット
            AI.CommonGoal.Action ActionGoal = new AI.CommonGoal.Action();
            ActionGoal.ActionCode = _ActionCode;
            SubGoalUpdater.addBasicGoal(ActionGoal);
        }

        // 継続的に行うか調べる
        protected override bool processOwn()
        {
            // True on every call.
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
