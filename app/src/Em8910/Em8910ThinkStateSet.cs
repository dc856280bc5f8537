/*
 * Specialises the generic AI think-state set to the Em8910 ThinkState enum.
 */
using app.AI;
using app.Em8910;

namespace app.Em8910
{
    public class Em8910ThinkStateSet : AIThinkStateSet<ThinkState>
    {
        public Em8910ThinkStateSet() { }
    }
}
