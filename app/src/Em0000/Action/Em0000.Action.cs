/*
 * Numbers Em0000's eight actions 0 to 7; an unset action reads as Idle.
 */
using System;
using via;

namespace app.Em0000.Action
{
    public enum ActionNo : int
    {
        Idle = 0,
        Walk = 1,
        Jog = 2,
        Run = 3,
        Attack = 4,
        Turn = 5,
        Grapple = 6,
        Damage = 7,
    }
}
