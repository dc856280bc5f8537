/*
 * Adds em2100's two extra walk commands to the enemy command IDs, resolving each ID once from its
 * name through CommandUpdater.
 */
namespace app.Command
{
    public class Em2100CommandID : EnemyCommonID
    {
        public static readonly uint WalkSlow = CommandUpdater.commandNameToId("WalkSlow");
        public static readonly uint WalkFast = CommandUpdater.commandNameToId("WalkFast");
    }
}
