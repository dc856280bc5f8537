/*
 * Hands control to the rest routine when the player is in a safe zone. The precondition is just
 * IsPLSafeZone. Activation queues no subgoal; it requests the Chapter3Battle1_Rest think order
 * through this enemy's own order interface.
 */
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 離れる
    /// </summary>
    public class Leave : Base
    {
        public override bool precondition()
        {
            if(!MyAction.IsPLSafeZone)
            {
                return false;
            }
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            IEm3000Order origin = Util.getCharacterOrder<IEm3000Order>(this.GameObject);
            // Without an order interface, nothing is requested and the goal stays idle.
            if (origin != null)
            {
                Em3000ThinkOrderSet orderSet = new Em3000ThinkOrderSet(ThinkOrder.Chapter3Battle1_Rest);
                origin.requestThinkOrder(orderSet);
            }
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
