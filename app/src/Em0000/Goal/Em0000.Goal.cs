/*
 * Numbers Em0000's three goals; an unset goal reads as Discovery, not Wander.
 */
using via;

namespace app.Em0000.Goal
{
    public enum GoalId : int
    {
        Discovery = 0,
        UnDiscovery = 1,
        Wander = 2,
    }
}
