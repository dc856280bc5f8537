/*
 * Ties the Em8530 appear type enum to the shared appear-set setting.
 */
using via;
using app.AI;

namespace app.Em8530
{
    public class Em8530ThinkAppearSet : AIThinkAppearSet<Em8530Order.Appear.Type> { }
}
