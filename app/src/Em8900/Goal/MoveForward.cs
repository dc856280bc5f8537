/*
 * Em8900 forward-move goal: activation queues the MoveForward action and asks the tentacles and
 * the face for their move-forward states. Each tick then reads the face's attack flag so it can
 * send the face back to Idle_Move after its first attack. Completion is left to the base process.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8950.Action;
using MoveAction = app.Em8910.Action.ActionNo;

namespace app.Em8900.Goal
{
    /// <summary>
    /// 前方へ移動する挙動
    /// </summary>
    public class MoveForward : Base
    {
        /// <summary>
        /// Latches true on the first tick the face is seen attacking, and is reset on each
        /// activation.
        /// </summary>
        bool isAttacked;

        protected override void activateOwn()
        {
            base.activateOwn();
            var data = new app.AI.CommonGoal.Action();
            data.ActionCode = new ActionCode(Action.ActionNo.MoveForward);
            SubGoalUpdater.addBasicGoal(data);

            Context.requestMoveTentacleAction(MoveAction.MoveForward);
            Context.requestFaceAction(ActionNo.MoveForward);

            isAttacked = false;
        }

        protected override bool processOwn()
        {
            // Before the face's first attack, MoveForward stays. After that attack, every tick
            // without an attack returns the face to Idle_Move.
            if (isAttacked == false)
            {
                if (Context.isFaceAttacking == true)
                {
                    isAttacked = true;
                }
            }
            else
            {
                if (Context.isFaceAttacking == false)
                {
                    Context.requestFaceAction(Em8950.Action.ActionNo.Idle_Move);
                }
            }

            return base.processOwn();
        }
    }
}
