/*
 * Matches the WP1250 list member for member with equal values as uint constants on a TRIGGER_BASE
 * subclass, except for its last ID, SND_MOT_WP1260_SE_SCOPE_SINK at 641821090.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1260 : TRIGGER_BASE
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

		public const uint SND_DF_WP_MTR_RICOCHET = 475893168u;

		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

		public const uint SND_MOT_WP1260_SE_SCOPE_SINK = 641821090u;
	}
}
