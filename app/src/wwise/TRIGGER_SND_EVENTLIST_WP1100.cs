/*
 * Holds three uint trigger IDs for WP1100, one search ID and two chain-cutter motion IDs.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1100 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690u;

		public const uint SND_MOT_WP1100_SE_CHAINCUTTER_OPEN = 3533848633u;

		public const uint SND_MOT_WP1100_SE_CHAINCUTTER_CUT_MVMT = 19608011u;
	}
}
