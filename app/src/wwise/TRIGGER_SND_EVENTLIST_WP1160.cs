/*
 * Lists WP1160's trigger IDs as uint constants on a TRIGGER_BASE subclass. The shared weapon IDs
 * come first, then the WP1160 movement and magazine IDs, and four obsolete reload IDs close the
 * list.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1160 : TRIGGER_BASE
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
		/// The magazine step is split into one MVT_MAG_OUT ID and two MVT_MAG_IN IDs, 2696227308
		/// and 2343394057. None of these values equals the obsolete SE_RELOAD_MAG_* IDs.
		/// </summary>
		public const uint SND_MOT_WP1160_SE_MVT_MAG_OUT = 3002420000u;

		public const uint SND_MOT_WP1160_SE_MVT_MAG_IN_1 = 2696227308u;

		public const uint SND_MOT_WP1160_SE_MVT_MAG_IN_2 = 2343394057u;

		public const uint SND_MOT_WP1160_SE_MVT_RELOAD_PULL = 1775097637u;

		public const uint SND_MOT_WP1160_SE_MVT_PICKUP = 677503796u;

		public const uint SND_MOT_WP1160_SE_MVT_WALK = 196426683u;

		public const uint SND_MOT_WP1160_SE_MVT_RUN = 2302381977u;

		public const uint SND_MOT_WP1160_SE_MVT_AIM = 90197696u;

		/// <summary>
		/// Naming any of these four obsolete IDs gives a compiler warning, but its value is still
		/// written into the calling code.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1160_SE_RELOAD_MAG_OUT = 2628514656u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1160_SE_RELOAD_MAG_IN = 966084015u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1160_SE_RELOAD_MAG_PUSH = 1344621455u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1160_SE_RELOAD_BLOWBACK = 1896784649u;
	}
}
