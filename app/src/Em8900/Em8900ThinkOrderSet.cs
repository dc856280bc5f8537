/*
 * Declares empty Em8900 set types that bind the shared AI order, state and appear sets to this
 * enemy's enums.
 */
using via;
using app.AI;
using app.Em8900.Goal;

namespace app.Em8900
{
    public class Em8900ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }

    public class Em8900ThinkStateSet : AIThinkStateSet<ThinkState>
    {
    }

    public class Em8900ThinkAppearSet : AIThinkAppearSet<Em8900Order.Appear.Type>
    {
    }
}
