/*
 * Declares think-set classes for Em3000 and Em8000 over the generic AI set bases. Both enemies
 * share the ThinkOrder, ThinkState and Em3000Order.Appear.Type arguments. Only Em3000ThinkOrderSet
 * has a constructor that takes an order and stores it in ThinkOrder; the rest are empty.
 */
using app.AI;

namespace app.Em3000
{
    public class Em3000ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        public Em3000ThinkOrderSet()
        { }
        public Em3000ThinkOrderSet(ThinkOrder order)
        {
            this.ThinkOrder = order;
        }
    }

    public class Em3000ThinkStateSet : AIThinkStateSet<ThinkState>
    {
        public Em3000ThinkStateSet()
        {

        }
    }

    public class Em3000ThinkAppearSet : AIThinkAppearSet<app.Em3000Order.Appear.Type>
    {
        public Em3000ThinkAppearSet()
        {

        }
    }

    public class Em8000ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        public Em8000ThinkOrderSet()
        { }
    }

    public class Em8000ThinkStateSet : AIThinkStateSet<ThinkState>
    {
        public Em8000ThinkStateSet()
        {

        }
    }

    public class Em8000ThinkAppearSet : AIThinkAppearSet<app.Em3000Order.Appear.Type>
    {
        public Em8000ThinkAppearSet()
        {

        }
    }



}
