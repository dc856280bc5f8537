/*
 * Holds the shared 4070231843 search ID as its one current constant. The Obsolete
 * SND_FSM_SM_SE_INTERACT_DETAIL_SEARCH, spelled differently, has a different value, 1752224782.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1663 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST = 105262566u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_INTERACT_DETAIL_SEARCH = 1752224782u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
