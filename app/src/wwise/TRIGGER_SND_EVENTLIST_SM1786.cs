/*
 * Holds a single trigger ID, SND_FSM_SYSTEM_ID_SE_ICONIC_SOUND_IN_SM1786, as a constant.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1786: TRIGGER_BASE {
		public const uint SND_FSM_SYSTEM_ID_SE_ICONIC_SOUND_IN_SM1786 = 945600398u;
	}
}
