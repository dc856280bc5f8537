/*
 * Ties a goal to the think order that was current when it activated. The order set is captured on
 * activation, and each processing step compares it with the current one, sending a fail event as
 * soon as they differ. Results are reported back only while that same order is still in force.
 */
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.Collision;
using via;
using static via.collision;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.AI.CommonGoal
{
    public abstract class OrderExecute : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            this.OrderSet = this.Context.thinkOrder.getOrderSet();
        }

        protected override bool processOwn()
        {
            if (!this.Context.thinkOrder.isSameOrder(this.OrderSet))
            {
                this.sendFailEvent();
                return true;
            }
            return base.processOwn();
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        protected virtual void sendOrderResult(bool result)
        {
            if (this.Context.thinkOrder.isSameOrder(this.OrderSet))
            {
                this.Context.thinkOrder.sendResult(base.Context.GameObject, result);
            }
        }

        protected AIThinkOrderSetBase OrderSet;
    }
}
