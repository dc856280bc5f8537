/*
 * Numbers Em0030's four actions 0 to 3; Grapple is 3 here but 6 in Em0000.
 */
using System;
using via;

namespace app.Em0030.Action
{
    public enum ActionNo : int
    {
        Idle = 0,
        Walk = 1,
        Attack = 2,
        Grapple = 3,
    }
}
