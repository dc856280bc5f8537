
namespace app.Command
{
    /// <summary>
    /// Command IDs specific to this enemy, added to the shared enemy IDs. Each ID is the hash of
    /// its name string, like the other enemies' command IDs.
    /// </summary>
    public class Em8100CommandID : EnemyCommonID
    {
        public static readonly uint Damage = CommandUpdater.commandNameToId("Damage");
        public static readonly uint Descend = CommandUpdater.commandNameToId("Descend");
        public static readonly uint Grab = CommandUpdater.commandNameToId("Grab");
        public static readonly uint GrabClimb = CommandUpdater.commandNameToId("GrabClimb");
        public static readonly uint GrabDescend = CommandUpdater.commandNameToId("GrabDescend");
        public static readonly uint GrabTurn = CommandUpdater.commandNameToId("GrabTurn");
        public static readonly uint SplashAttack = CommandUpdater.commandNameToId("SplashAttack");
    }
}
