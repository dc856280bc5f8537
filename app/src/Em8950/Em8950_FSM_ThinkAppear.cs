/*
 * Empty subclasses that bind the generic AI think-order, think-state and appear-set types to
 * Em8950's type arguments, including its Idle-only appear type.
 */
using System;
using via;
using via.attribute;
using via.timeline;
using via.render;
using via.navigation;
using app.AI;
using static app.AI.Goal;
using static app.AI.GoalArbitrator;

namespace app.Em8950
{
    public class Em8950ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        
    }

    public class Em8950ThinkStateSet : AIThinkStateSet<ThinkState>
    {
        
    }

    public class Em8950ThinkAppearSet : AIThinkAppearSet<Em8950Order.Appear.Type>
    {
        
    }
}
