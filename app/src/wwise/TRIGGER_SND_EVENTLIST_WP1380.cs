/*
 * Lists WP1380's trigger IDs as uint constants on a TRIGGER_BASE subclass: the shared weapon IDs,
 * four handgun reload IDs, and WP1010's reload pull and back IDs. No member is WP1380-named or
 * obsolete.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1380 : TRIGGER_BASE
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
		/// These handgun reload IDs match the active values in WP1010 and WP1340, for example
		/// MAG_PUSH at 2360695730.
		/// </summary>
		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_OUT = 43829760u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_IN = 2739125588u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_MAG_PUSH = 2360695730u;

		public const uint SND_MOT_WP_HANDGUN_SE_RELOAD_BLOWBACK = 1918477444u;

		public const uint SND_MOT_WP1010_SE_MVT_RELOAD_PULL = 3936492585u;

		public const uint SND_MOT_WP1010_SE_MVT_RELOAD_BACK = 2776457549u;
	}
}
