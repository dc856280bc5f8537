/*
 * Specializes AIThinkOrderSet over Em8510's ThinkOrder enum.
 */
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
using app.AI;

namespace app.Em8510
{
    public class Em8510ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
    }
}
