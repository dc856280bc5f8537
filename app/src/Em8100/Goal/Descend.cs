/*
 * Runs the descend action. Activation clears MyAction's combo state, switches sub-goal selection
 * to step mode and queues one Action sub-goal with Action.Kind.Descend and no variant.
 */
using System;
using via;
using via.behaviortree;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class Descend : Base
    {
        private ActionCode _ActionCode;

        // 前提条件
        public override bool precondition()
        {
            // Activation does not read the target; this check only gates when the goal may start.
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ///////////////////

            MyAction.clearCombo();

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;


            //// アクションのコード
            _ActionCode = new ActionCode(Action.Kind.Descend);

            // ゴールセット
            AI.CommonGoal.Action ActionGoal = new AI.CommonGoal.Action();
            ActionGoal.ActionCode = _ActionCode;
            SubGoalUpdater.addBasicGoal(ActionGoal);
        }

        // 継続的に行うか調べる
        protected override bool processOwn()
        {
            // True on every call; no state is checked.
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
