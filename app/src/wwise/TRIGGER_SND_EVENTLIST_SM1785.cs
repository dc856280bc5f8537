/*
 * Holds one trigger ID, the INTERACT_DETAIL value also declared in four other lists.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1785: TRIGGER_BASE {
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
	}
}
