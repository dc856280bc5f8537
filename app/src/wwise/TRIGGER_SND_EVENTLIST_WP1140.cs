/*
 * Lists WP1140's trigger IDs as uint constants on a TRIGGER_BASE subclass. The shared weapon IDs
 * come first, then six active WP1140 reload IDs, then twelve obsolete reload IDs named after other
 * weapons. Obsolete members still compile to their numbers but raise a warning wherever they are
 * named.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1140 : TRIGGER_BASE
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
		/// Each WP1140 reload ID has its own value, distinct from the obsolete handgun, WP1040 and
		/// WP1010 IDs for the same step. MAG_OUT, for example, is 4156332213 here against 43829760,
		/// 3368490125 and 3717257599.
		/// </summary>
		public const uint SND_MOT_WP1140_SE_RELOAD_MAG_OUT = 4156332213u;

		public const uint SND_MOT_WP1140_SE_RELOAD_MAG_IN = 2449680655u;

		public const uint SND_MOT_WP1140_SE_RELOAD_MAG_PUSH = 2494911282u;

		public const uint SND_MOT_WP1140_SE_RELOAD_BLOWBACK = 2680136100u;

		public const uint SND_MOT_WP1140_SE_MVT_RELOAD_PULL = 2031336146u;

		public const uint SND_MOT_WP1140_SE_MVT_RELOAD_BACK = 94333328u;

		/// <summary>
		/// These four handgun reload IDs are obsolete here but active, with the same values, in
		/// WP1010, WP1340 and WP1380.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_OUT = 43829760u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_IN = 2739125588u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_PUSH = 2360695730u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_BLOWBACK = 1918477444u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1040_SE_RELOAD_MAG_OUT = 3368490125u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1040_SE_RELOAD_MAG_IN = 3602042217u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1040_SE_RELOAD_MAG_PUSH = 2963675577u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1040_SE_RELOAD_BLOWBACK = 2481405876u;

		/// <summary>
		/// These WP1010 reload IDs are also obsolete in TRIGGER_SND_EVENTLIST_WP1010 and have the
		/// same numbers there, for example MAG_IN at 1093117149.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_OUT = 3717257599u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_IN = 1093117149u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_PUSH = 1157734629u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_BLOWBACK = 3314908010u;
	}
}
