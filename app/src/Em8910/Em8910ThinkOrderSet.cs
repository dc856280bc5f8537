/*
 * Think-order set for Em8910; the one-argument constructor presets the ThinkOrder it carries.
 */
using app.AI;
using app.Em8910;

namespace app.Em8910
{
    public class Em8910ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        public Em8910ThinkOrderSet() { }
        public Em8910ThinkOrderSet(ThinkOrder order)
        {
            ThinkOrder = order;
        }
    }
}
