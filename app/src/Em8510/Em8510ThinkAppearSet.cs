using System;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
using app.AI;

namespace app.Em8510
{
    /// <summary>
    /// Specializes AIThinkAppearSet over Em8510Order.Appear.Type, whose only value is Idle.
    /// </summary>
    public class Em8510ThinkAppearSet : AIThinkAppearSet<Em8510Order.Appear.Type>
    {
    }
}
