/*
 * Repeats the WP1270 list with the same values, except that SND_DF_WP1270_SE_EXP is active here
 * rather than obsolete. Code that names it through this class compiles without a warning.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1270_SHELL : TRIGGER_BASE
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

		public const uint SND_DF_WP1270_SE_EXP = 1942903523u;
	}
}
