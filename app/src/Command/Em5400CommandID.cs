
namespace app.Command
{
    /// <summary>
    /// Command IDs specific to this enemy, added to the shared enemy IDs. Each ID is the hash of
    /// its name string, like the other enemies' command IDs.
    /// </summary>
    public class Em5400CommandID : EnemyCommonID
    {
        public static readonly uint GroundMove = CommandUpdater.commandNameToId("GroundMove");
        public static readonly uint MoveDown = CommandUpdater.commandNameToId("MoveDown");
        public static readonly uint MoveUp = CommandUpdater.commandNameToId("MoveUp");
    }
}
