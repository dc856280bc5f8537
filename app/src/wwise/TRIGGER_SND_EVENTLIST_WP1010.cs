/*
 * Lists WP1010's trigger IDs as uint constants on a TRIGGER_BASE subclass. Each shared
 * SND_DF_WP_SE_* name has one value across these weapon lists; SND_DF_WP_SE_SHOT, for example, is
 * 3908091806 in every class that declares it. The ten obsolete members still compile to their
 * values and only raise a warning where named.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1010 : TRIGGER_BASE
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
		/// These handgun reload IDs are active here and have the same values that WP1140 marks
		/// obsolete; MAG_OUT is 43829760 in both.
		/// </summary>
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_OUT = 43829760u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_IN = 2739125588u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_PUSH = 2360695730u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_BLOWBACK = 1918477444u;

		public const uint SND_MOT_WP1010_SE_MVT_RELOAD_PULL = 3936492585u;

		public const uint SND_MOT_WP1010_SE_MVT_RELOAD_BACK = 2776457549u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_MVT_PICKUP = 3642358083u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_PICKUP = 4108168524u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_OUT = 3717257599u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_IN = 1093117149u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_MAG_PUSH = 1157734629u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1010_SE_RELOAD_BLOWBACK = 3314908010u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP_SE_GUARD = 1453860723u;

		/// <summary>
		/// The three WP1030 reload IDs are obsolete here but active in TRIGGER_SND_EVENTLIST_WP1030
		/// with the same numbers, such as OPEN at 972965978.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1030_RELOAD_OPEN = 972965978u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1030_RELOAD_BULLET = 2258445995u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1030_RELOAD_CLOSE = 730661852u;
	}
}
