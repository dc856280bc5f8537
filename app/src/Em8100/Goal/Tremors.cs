/*
 * Starts the tremors interaction on the EMPush object and shows a message for it. Activation
 * clears the combo state and looks up an InteractEventAction on MyAction.EMPush. It then draws the
 * message tied to this enemy's GameObject and starts the named interaction. No Action sub-goal is
 * queued.
 */
using System;
using via;
using via.gui;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em8100.Evaluator;
using via.behaviortree;

namespace app.Em8100.Goal
{
    public class Tremors : Base
    {
        private Guid MessageID;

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
            ////////

            MyAction.clearCombo();

            //// IKInteract開始

            // 相互作用を持っているか
            InteractEventAction eventAction = MyAction.EMPush.getComponent<InteractEventAction>();
            if (eventAction == null)
            {
                // Without the component nothing more happens: no message is shown and no
                // interaction starts, though the combo state has already been cleared.
                return;
            }

            // メッセージを表示する
            MessageID = MsgID.c35_em3050_0440;
            DrawMessageParam messageParam = new DrawMessageParam(Context.GameObject, null);
            // MessageIDはGUIデータから受け取る。 
            SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID, messageParam, true);
            eventAction.startInteract("em8100_Tremors_EM");

        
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
