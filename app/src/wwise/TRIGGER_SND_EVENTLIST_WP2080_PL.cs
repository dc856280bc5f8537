/*
 * Keeps the search-interaction ID 4070231843 active, where WP2080 marks it obsolete.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP2080_PL : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
	}
}
