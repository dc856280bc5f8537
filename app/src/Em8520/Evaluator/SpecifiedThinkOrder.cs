/*
 * Binds the common SpecifiedThinkOrder evaluator to Em8520's ThinkOrder, taking a single order or
 * an array.
 */
using via;
using System.Runtime.CompilerServices;
using app.AI;

namespace app.Em8520.Evaluator
{
    public class SpecifiedThinkOrder : CommonEvaluator.SpecifiedThinkOrder<ThinkOrder>
    {
        public SpecifiedThinkOrder(ThinkOrder order) : base(order) { }
        public SpecifiedThinkOrder(ThinkOrder[] orders) : base(orders) { }
    }
}
