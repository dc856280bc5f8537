/*
 * Two end-of-battle goals. BattleEnd is admitted when the face is dead. It pushes a Dead action,
 * sends the move tentacles to AttackBattleEnd, forces both attack tentacles dead and reports the
 * end to the game flow, then keeps requesting the face's MoveForward action. BattleEndFadeOut
 * waits 4 timer units, then fades to black, waits 3 more, fades back in, hides the enemy and
 * succeeds.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8950.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    /// 戦闘終了時設定
    /// </summary>
    public class BattleEnd : Base
    {
        public override bool precondition()
        {
            return  Context.isFaceDead;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            var data = new Dead();
            SubGoalUpdater.addBasicGoal(data);

            Context.requestMoveTentacleAction(app.Em8910.Action.ActionNo.AttackBattleEnd);
            Context.requestAttackTentacleThinkOrder(Em8910.ThinkOrder.ForceDead, true);
            Context.requestAttackTentacleThinkOrder(Em8910.ThinkOrder.ForceDead, false);

            // The order's progressive handle is passed with the battle-ended notification.
            SingletonBehavior<GameFlowFsmManager>.Instance.sendBattleEnded(MyOrder.progressiveHandle);
        }

        protected override bool processOwn()
        {
            // Requested every frame and never completes; the goal runs until something else
            // replaces it.
            Context.requestFaceAction(ActionNo.MoveForward);
            return false;
        }
    }

    /// <summary>
    /// 戦闘終了時黒アウト処理
    /// </summary>
    public class BattleEndFadeOut : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            FadeOutStartTimer.set(4.0f, false, TinyTimer.Mode.Up);
        }

        protected override bool processOwn()
        {
            // Two stages keyed on the first timer: until it is over, it is polled and starts the
            // fade-out; after that only the second timer is polled.
            if (FadeOutStartTimer.isOver == false)
            {
                if (FadeOutStartTimer.checkUpdate(false))
                {
                    // Armed when the fade-out starts, so the 3-unit wait counts from the black-out
                    // request.
                    FadeOutTimer.set(3.0f, false, TinyTimer.Mode.Up);

                    SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0);
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);
                }
            }
            else if (FadeOutTimer.checkUpdate(false))
            {
                // Fade time 1 is set here before the fade-in, after 0 was used for the fade-out.
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(1);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();

                // Hidden in the same frame as the fade-in request, so the enemy is not drawn once
                // the screen clears.
                Context.GameObject.DrawSelf = false;
                sendSuccessEvent();
                return true;
            }
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        TinyTimer FadeOutStartTimer = new TinyTimer();
        TinyTimer FadeOutTimer = new TinyTimer();
    }
}
