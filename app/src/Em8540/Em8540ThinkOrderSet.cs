/*
 * Declares empty Em8540 set types that bind the shared AI order, state and appear sets to this
 * enemy's own enums.
 */
using via;
using app.AI;
using app.Em8540.Goal;

namespace app.Em8540
{
    public class Em8540ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }

    public class Em8540ThinkStateSet : AIThinkStateSet<ThinkState>
    {
    }

    public class Em8540ThinkAppearSet : AIThinkAppearSet<Em8540Order.Appear.Type>
    {
    }
}
