/*
 * Declares the Em5570 think order, think state and appear set types; the appear sets are keyed by
 * Em5570Order.Appear.Type.
 */
using app.AI;
using app.AI.CommonGoal;
using System;

namespace app.Em5570
{
    public class Em5570ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }
    public class Em5570ThinkStateSet : AIThinkStateSet<ThinkState>
    {
    }
    public class Em5570ThinkAppearSet : AIThinkAppearSet<Em5570Order.Appear.Type>
    {
    }
}
