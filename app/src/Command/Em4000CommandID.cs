
/*
 * Defines the command identifiers for Em4000 on top of EnemyCommonID, each resolved once from its
 * name string through CommandUpdater.commandNameToId when the class is first initialized.
 */
namespace app.Command
{
    public class Em4000CommandID : EnemyCommonID
    {
        public static readonly uint Dead = CommandUpdater.commandNameToId("Dead");
        public static readonly uint LostParts = CommandUpdater.commandNameToId("LostParts");
        public static readonly uint BlownAway = CommandUpdater.commandNameToId("BlownAway");    // 吹き飛ばし
        public static readonly uint ChanceCounter = CommandUpdater.commandNameToId("ChanceCounter");
        public static readonly uint Climb = CommandUpdater.commandNameToId("Climb");
    }
}
