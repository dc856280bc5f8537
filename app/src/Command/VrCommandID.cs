/*
 * Holds numeric ids for the four directional commands, each resolved from its name through
 * CommandUpdater when the class is first initialized.
 */
using via;

using app.Command;
namespace app.Command
{
    public class VrCommandID
    {
        public static uint Up = CommandUpdater.commandNameToId("Up");
        public static uint Down = CommandUpdater.commandNameToId("Down");
        public static uint Left = CommandUpdater.commandNameToId("Left");
        public static uint Right = CommandUpdater.commandNameToId("Right");
    }
}
