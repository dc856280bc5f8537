/*
 * Lists WP1270's trigger IDs as uint constants on a TRIGGER_BASE subclass: the shared weapon IDs
 * plus one obsolete explosion ID.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1270 : TRIGGER_BASE
	{
		public const uint SND_DF_WP_SE_COCK = 187720283u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_DF_WP_SE_RELOAD = 3551833905u;

		public const uint SND_DF_WP_SE_SHOT = 3908091806u;

		public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

		public const uint SND_DF_WP_MTR_RICOCHET = 475893168u;

		/// <summary>
		/// This ID is obsolete here but active, with the same value 1942903523, in
		/// TRIGGER_SND_EVENTLIST_WP1270_SHELL.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP1270_SE_EXP = 1942903523u;
	}
}
