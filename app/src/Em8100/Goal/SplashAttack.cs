/*
 * Starts the splash attack in a variant chosen by battle status. Activation clears the combo
 * state, sets step selection and queues one Action sub-goal with Action.Kind.Splash. Variant 2 is
 * used while the Em8100Think status is Grab, and variant 0 in every other status.
 */
using System;
using via;
using via.navigation;
using via.behaviortree;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class SplashAttack : Base
    {
        private ActionCode _ActionCode;

        /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            // Activation reads no target data; this check only gates when the goal may start.
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            /////////////////

            MyAction.clearCombo();

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            //// アクションのコード
            if (MyThink.BattleStatus == Em8100Think.Status.Grab)
            {
                _ActionCode = new ActionCode(Action.Kind.Splash, 2);
            }
            else
            {
                _ActionCode = new ActionCode(Action.Kind.Splash, 0);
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
