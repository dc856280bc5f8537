/*
 * Holds three trigger IDs; SND_DF_SM_SE_INTERACT_DETAIL_SERACH_B has its own value, apart from the
 * shared one.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1796: TRIGGER_BASE {
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
		public const uint SND_MOT_SM1796_SE_MOT_PICKING = 2891682448u;
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_B = 2827632611u;
	}
}
