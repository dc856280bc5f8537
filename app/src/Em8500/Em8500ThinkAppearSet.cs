/*
 * Specializes AIThinkAppearSet over Em8500Order.Appear.Type, whose only value is None.
 */
using System;
using app.AI;

namespace app.Em8500
{
    public class Em8500ThinkAppearSet : AIThinkAppearSet<Em8500Order.Appear.Type>
    {
    }
}
