/*
 * Em5510's think-order set over ThinkOrder; one constructor leaves the order unset and the other
 * stores the given order.
 */
namespace app.Em5510
{
    public class Em5510ThinkOrderSet : app.AI.AIThinkOrderSet<ThinkOrder>
    {
        public Em5510ThinkOrderSet()
        {
        }
        public Em5510ThinkOrderSet(ThinkOrder order)
        {
            this.ThinkOrder = order;
        }
    }
}
