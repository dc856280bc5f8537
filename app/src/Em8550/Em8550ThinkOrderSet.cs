using via;
using app.AI;
using app.Em8550.Goal;

namespace app.Em8550
{
    /// <summary>
    /// Order, state and appear sets typed to Em8550's own enums.
    /// </summary>
    public class Em8550ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }

    public class Em8550ThinkStateSet : AIThinkStateSet<ThinkState>
    {
    }

    public class Em8550ThinkAppearSet : AIThinkAppearSet<Em8550Order.Appear.Type>
    {
    }
}
