/*
 * Think-order set for Em8940 ThinkOrder values, with only a parameterless constructor.
 */
using app.AI;
using app.Em8940;

namespace app.Em8940
{
    public class Em8940ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        public Em8940ThinkOrderSet() { }
    }
}
