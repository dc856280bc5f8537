/*
 * Holds one trigger ID, SND_MOT_SM_SE_KEYPICKBOX_OPEN, as a constant.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1793: TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_KEYPICKBOX_OPEN = 642181381u;
	}
}
