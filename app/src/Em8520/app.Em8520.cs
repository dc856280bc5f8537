/*
 * Empty subclasses that bind the generic think order, state and appear-set types to this enemy's
 * own enums.
 */
namespace app.Em8520
{
    using System;
    using System.Runtime.CompilerServices;
    using app.AI;
    using via.attribute;

    public class Em8520ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }

    public class Em8520ThinkStateSet : AIThinkStateSet<ThinkState>
    {
    }

    public class Em8520ThinkAppearSet : AIThinkAppearSet<Em8520Order.Appear.Type>
    {
    }
}
