/*
 * Holds the shared 4070231843 search ID. The Obsolete FSM entry with the same SERACH spelling is a
 * separate value, 2778465347.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1665 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_INTERACT_DETAIL_SERACH = 2778465347u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
