/*
 * Gives WP1030 its trigger IDs as uint constants on a TRIGGER_BASE subclass. The shared
 * SND_DF_WP_SE_*, whoosh and ricochet IDs repeat the values in the other weapon lists, and the
 * WP1030 reload and movement IDs belong to this class alone.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1030 : TRIGGER_BASE
	{
		public const uint SND_DF_WP_SE_COCK = 187720283u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_DF_WP_SE_SHOT = 3908091806u;

		public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

		public const uint SND_DF_WP_MTR_RICOCHET = 475893168u;

		public const uint SND_MOT_WP1030_RELOAD_OPEN = 972965978u;

		public const uint SND_MOT_WP1030_RELOAD_BULLET = 2258445995u;

		public const uint SND_MOT_WP1030_RELOAD_CLOSE = 730661852u;

		public const uint SND_MOT_WP1030_SE_RELOAD_POMP = 772025758u;

		public const uint SND_MOT_WP1030_SE_MVT_AIM = 3516231699u;

		public const uint SND_MOT_WP1030_SE_MVT_RUN = 1801973036u;

		public const uint SND_MOT_WP1030_SE_MVT_WALK = 3591140609u;

		/// <summary>
		/// It has a different value from the active SND_DF_WP_MTR_RICOCHET, 2251568508 against
		/// 475893168.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP_SE_RICOCHET = 2251568508u;
	}
}
