/*
 * Base for order-driven Em3000 goals. Setup caches the think and action components from the game
 * object, and termination reports success or failure to the think order and then clears it.
 */
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    public abstract class OrderBase : OrderExecute
    {
        protected override void doSetup()
        {
            base.doSetup();
            this.MyThink = base.Context.GameObject.getComponent<Em3000Think>();
            this.MyAction = base.Context.GameObject.getComponent<Em3000ActionController>();
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            if (this.isSuccess)
            {
                // Unlike sendOrderResult, this reports without checking isSameOrder, and the order
                // is cleared after either result.
                this.Context.thinkOrder.sendResult(base.Context.GameObject, true);
            }
            else
            {
                this.Context.thinkOrder.sendResult(base.Context.GameObject, false);
            }
            this.Context.thinkOrder.clearOrder();
        }

        protected Em3000Think MyThink;

        protected Em3000ActionController MyAction;
    }
}
