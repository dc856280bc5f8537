/*
 * Binds the generic think-order condition to the Em2000 ThinkOrder type.
 */
namespace app.Em2000.Evaluator
{
    public class SpecifiedThinkOrder : app.AI.CommonEvaluator.SpecifiedThinkOrder<app.Em2000.ThinkOrder>
    {
        public SpecifiedThinkOrder(ThinkOrder order) : base(order)
        {
        }

        public SpecifiedThinkOrder(ThinkOrder[] orders) : base(orders)
        {
        }
    }
}
