/*
 * Declares Em2100 enums in three namespaces: override actions, think orders, action numbers and
 * goal ids.
 */
using System;
using via;

namespace app.Em2100
{
    public enum OverrideActionNo : int
    {
        Test = 0,
    }
    /// <summary>
    /// ThinkOrder starts Follow at 1 while GoalId starts it at 0, so casting ThinkOrder.Follow to
    /// GoalId gives Lead.
    /// </summary>
    public enum ThinkOrder : int
    {
        None = 0,
        Follow = 1,
        Lead = 2,
    }
}
namespace app.Em2100.Action
{
    public enum ActionNo : int
    {
        Idle = 0,
        Walk = 1,
        WalkSlow = 2,
        WalkFast = 3,
        Jog = 4,
        Turn = 5,
        Damage = 6,
        DamageLight = 7,
    }
}
namespace app.Em2100.Goal
{
    public enum GoalId : int
    {
        Follow = 0,
        Lead = 1,
    }
}
