/*
 * Declares Em3300's think orders, with None at 0 as the default.
 */
using via;

namespace app.Em3300
{
    public enum ThinkOrder : int
    {
        None = 0,
        Idle = 1,
        Sing = 2,
    }
}
