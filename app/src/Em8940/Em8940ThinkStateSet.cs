/*
 * Specialises the generic AI think-state set to the Em8940 ThinkState enum.
 */
using app.AI;
using app.Em8940;

namespace app.Em8940
{
    public class Em8940ThinkStateSet : AIThinkStateSet<ThinkState>
    {
        public Em8940ThinkStateSet() { }
    }
}
