/*
 * Lists WP1320's trigger IDs as uint constants on a TRIGGER_BASE subclass, pairing the shared
 * break, guard and hit IDs with pull and wall-hit IDs. Four cutting and collision IDs are marked
 * obsolete.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1320 : TRIGGER_BASE
	{
		public const uint SND_DF_WP_MTR_PULL = 120400355u;

		/// <summary>
		/// Wall hit has a separate end ID, SND_DF_WP_MTR_WALL_HIT_END at 1632895245, which WP1190
		/// and WP2040 do not declare.
		/// </summary>
		public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

		public const uint SND_DF_WP_MTR_WALL_HIT_END = 1632895245u;

		public const uint SND_DF_WP_SE_BREAK = 3437598946u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD = 1453860723u;

		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP_SE_CUTTING = 1824153269u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_WP_SE_COLLIDE_L = 3753998649u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_WP_SE_COLLIDE_S = 417252183u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_WP_SE_SLIDE_S = 430624075u;
	}
}
