/*
 * Defines the command IDs for this enemy by passing each command name to
 * CommandUpdater.commandNameToId once, when the type loads. It extends EnemyCommonID with entries
 * that only this enemy uses.
 */
using app.Command;
namespace app.Command
{
    /// <summary>
    /// CommandUpdaterにアクセスするIDを定義
    /// </summary>
    public class Em4100CommandID : EnemyCommonID
    {

		public static readonly uint Dead = CommandUpdater.commandNameToId("Dead");

		/// <summary>
		/// エネミー固有の部位別破壊用コマンド
		/// </summary>
		public static readonly uint LostParts = CommandUpdater.commandNameToId("LostParts");
		public static readonly uint BlownAway = CommandUpdater.commandNameToId("BlownAway");

		public static readonly uint ChanceCounter = CommandUpdater.commandNameToId("ChanceCounter");
		/// <summary>
		/// Climb.commandID returns this value, so the climb action is requested under this ID and
		/// its body direction is updated with it.
		/// </summary>
		public static readonly uint Climb = CommandUpdater.commandNameToId("Climb");
	    public Em4100CommandID() : base()
	    {
	    }
    }
}
