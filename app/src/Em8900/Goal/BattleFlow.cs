/*
 * Main Em8900 battle goal. MoveFlow is its basic sub-goal. Three interrupt goals, TargetDead
 * (gated by IsTargetDeadEvaluator), BattleEnd and AttackFlow, are chosen by first score and
 * re-evaluated every frame. It also activates the think's children and each frame may ask the
 * think to show a move or damage message.
 */
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8900.Evaluator;
using app.Em8900.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    /// 戦闘中の挙動
    /// </summary>
    public class BattleFlow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting();
            SubGoalUpdater.basicGoalSelectSetting.selectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectSetting.selectCycle = GoalArbitrator.Cycle.Permitted;

            var data1 = new MoveFlow();
            SubGoalUpdater.addBasicGoal(data1);    

            SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting();
            SubGoalUpdater.interruptGoalSelectSetting.selectMode = GoalArbitrator.Mode.FirstScore;
            // EveryFrame lets an interrupt such as BattleEnd take over as soon as its precondition
            // holds, while basic goals use Cycle.Permitted.
            SubGoalUpdater.interruptGoalSelectSetting.selectCycle = GoalArbitrator.Cycle.EveryFrame;

            var data0 = new app.Em8900.Goal.TargetDead();
            data0.evaluation.addEvaluator(new IsTargetDeadEvaluator());
            SubGoalUpdater.addInterruptGoal(data0);
         
            var data = new BattleEnd();
            SubGoalUpdater.addInterruptGoal(data);

            var data2 = new AttackFlow();
            SubGoalUpdater.addInterruptGoal(data2);

            Context.activateChildren();

            DrawMessageTimer.set(3.0f, false, TinyTimer.Mode.Up);
            // Baseline health for telling a damage message from a move message.
            DamageMessageLastHealth = Context.faceHealth;
        }

        protected override bool processOwn()
        {
            updateDrawMessage();

            // Message handling runs first; the base processing result is returned unchanged.
            return base.processOwn();
        }

        /// <summary>
        /// 話すメッセージを描画
        /// </summary>
        private void updateDrawMessage()
        {
            // Any of these states returns before the timer is polled, so a due message waits until
            // the face is free.
            if (Context.isFaceDead == true) return;
            if (Context.isCurrentMessageEnd() == false) return;
            if (Context.isFaceAttacking == true) return;
            if (Context.isFaceGrapple == true) return;

            if (DrawMessageTimer.checkUpdate(false))
            {
                var type = Em8900Think.MessageType.Move;
                // Damage wins when health fell since the last damage message. For example,
                // baseline 100 and health 80 give Damage and move the baseline to 80; a later
                // reading of 80 gives Move.
                if (Context.faceHealth < DamageMessageLastHealth)
                {
                    type = Em8900Think.MessageType.Damage;
                    DamageMessageLastHealth = Context.faceHealth;
                }

                // The baseline is already lowered, so a rejected Damage request is not retried as
                // Damage; only an accepted request re-arms the 3-unit timer.
                if (Context.requestMessage(type))
                {
                    DrawMessageTimer.set(3.0f, false, TinyTimer.Mode.Up);
                }
            }

        }



        TinyTimer DrawMessageTimer = new TinyTimer();
        float DamageMessageLastHealth;
    }
}
