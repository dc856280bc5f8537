/*
 * Lists WP1110's trigger IDs as uint constants on a TRIGGER_BASE subclass, combining the shared
 * weapon IDs with values that belong to WP1110 alone.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1110 : TRIGGER_BASE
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
		/// The charge loop's start and stop are separate constants with distinct values, 4215383334
		/// and 4222758034.
		/// </summary>
		public const uint SND_DF_WP1110_SE_CHARGE_LP = 4215383334u;

		public const uint SND_DF_STOP_WP1110_SE_CHARGE_LP = 4222758034u;

		/// <summary>
		/// The WP1110 reload IDs OPEN, SHELL, END and SHELL_OUT have their own values. They differ
		/// from WP1030's similarly named reload IDs; OPEN is 1083032618 here against 972965978.
		/// </summary>
		public const uint SND_MOT_WP1110_RELOAD_OPEN = 1083032618u;

		public const uint SND_MOT_WP1110_RELOAD_SHELL = 2156641009u;

		public const uint SND_MOT_WP1110_RELOAD_END = 3317488870u;

		public const uint SND_MOT_WP1110_SE_MVT_AIM = 3274428977u;

		public const uint SND_MOT_WP1110_SE_MVT_RUN = 3238720987u;

		public const uint SND_MOT_WP1110_SE_MVT_WALK = 2790593393u;

		public const uint SND_MOT_WP1110_RELOAD_SHELL_OUT = 3286111521u;
	}
}
