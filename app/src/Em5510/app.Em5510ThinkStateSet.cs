/*
 * Em5510's think-state set: the generic AI state set typed to ThinkState, with nothing added.
 */
namespace app.Em5510
{
    public class Em5510ThinkStateSet : app.AI.AIThinkStateSet<ThinkState>
    {
        public Em5510ThinkStateSet()
        {
        }
    }
}
