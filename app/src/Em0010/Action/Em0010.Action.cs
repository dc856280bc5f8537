/*
 * Declares Em0010 action numbers. Only Attack 4 and Grapple 5 are named, so 0 to 3 have no member.
 */
using System;
using via;

namespace app.Em0010.Action
{
    public enum ActionNo : int
    {
        Attack = 4,
        Grapple = 5,
    }
}
