/*
 * True when the context's thinkOrder reports any of the listed orders as ordered. Orders are
 * checked in list order and the first match ends the scan. An empty array gives a condition that
 * is always false.
 */
using System;
using System.Collections.Generic;

namespace app.AI.CommonEvaluator
{
    public class SpecifiedThinkOrder<OrderType> : ConditionBase where OrderType : System.IComparable
    {   
        private List<OrderType> SpecifiedOrders = new List<OrderType>();

        public SpecifiedThinkOrder(OrderType order)
        {
            this.SpecifiedOrders.Add(order);
        }

        public SpecifiedThinkOrder(OrderType[] orders)
        {
            SpecifiedOrders.AddRange(orders);
        }

        protected override bool condition()
        {
            foreach(var order in this.SpecifiedOrders)
            {
                if(this.Context.thinkOrder.isOrdered(order) == true)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
