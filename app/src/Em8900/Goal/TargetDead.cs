/*
 * Em8900 interrupt goal for a dead target. On activation it idles the move tentacles, forces only
 * the attack tentacle on the true side dead and requests the DeathAttack message. It never
 * completes by itself.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8900.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    /// ターゲットが死んだか
    /// </summary>
    public class TargetDead : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            Context.requestMoveTentacleAction(app.Em8910.Action.ActionNo.Idle);
            Context.requestAttackTentacleThinkOrder(Em8910.ThinkOrder.ForceDead, true);
            Context.requestMessage(Em8900Think.MessageType.DeathAttack);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
