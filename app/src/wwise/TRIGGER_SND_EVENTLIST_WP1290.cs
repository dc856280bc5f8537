/*
 * Holds only the search-interaction trigger ID, 4070231843, on a TRIGGER_BASE subclass.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1290 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
	}
}
