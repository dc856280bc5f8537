/*
 * Holds two trigger IDs; SND_DF_SM_SE_INTERACT_DETAIL_SERACH has the same value in five lists.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1762: TRIGGER_BASE {
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
		public const uint SND_MOT_SM1762_SE_PEN_PULLOUT = 689250890u;
	}
}
