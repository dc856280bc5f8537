/*
 * Declares Em3600's think orders and think states, each with None at 0 as the default value.
 */
using via;

namespace app.Em3600
{
    public enum ThinkOrder : int
    {
        None = 0,
        PLSearchGoTo = 1,
        SneakSet = 2,
    }
    public enum ThinkState : int
    {
        None = 0,
        BattleStart = 1,
        BattleDefault = 2,
        OmakeMode = 3,
    }
}
