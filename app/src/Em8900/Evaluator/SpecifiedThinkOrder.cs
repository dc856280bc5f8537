/*
 * Binds the shared SpecifiedThinkOrder evaluator to Em8900 think orders and accepts one order or
 * an array.
 */
using via;

namespace app.Em8900.Evaluator
{
    public class SpecifiedThinkOrder : app.AI.CommonEvaluator.SpecifiedThinkOrder<app.Em8900.ThinkOrder>
    {
        public SpecifiedThinkOrder(ThinkOrder order) : base(order) { }
        public SpecifiedThinkOrder(ThinkOrder[] orders) : base(orders) { }
    }
}
