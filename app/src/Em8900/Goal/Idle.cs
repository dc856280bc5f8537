/*
 * Em8900 waiting goal. On activation it pushes an Idle action, puts the move tentacles in Idle and
 * arms a timer from the wall wait time. Each frame the face is not attacking, it requests
 * Idle_Move on the face and succeeds once the timer is over.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8950.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    /// 待機挙動
    /// </summary>
    public class Idle : Base
    {
        TinyTimer IdleTimer = new TinyTimer();

        protected override void activateOwn()
        {
            base.activateOwn();
            var data = new app.AI.CommonGoal.Action();
            data.ActionCode = new ActionCode(Action.ActionNo.Idle);
            SubGoalUpdater.addBasicGoal(data);

            Context.requestMoveTentacleAction(app.Em8910.Action.ActionNo.Idle);

            // Length comes from the battle directive's wall parameters, read on each activation.
            IdleTimer.set(Context.battleDirective.wallParam.WaitTime, false, TinyTimer.Mode.Up);
        }

        protected override bool processOwn()
        {
            // While the face attacks, the timer is not checked, so success waits until the face
            // stops attacking.
            if (Context.isFaceAttacking == false)
            {
                Context.requestFaceAction(ActionNo.Idle_Move);

                if (IdleTimer.checkUpdate(false))
                {
                    sendSuccessEvent();
                    return true;
                }
            }

            return false;
        }
    }
}
