/*
 * Holds this list's constant trigger IDs, starting with the 4070231843 search ID shared by sibling
 * lists. The two Obsolete entries compile but warn wherever they are used.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1636 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
        public const uint SND_MOT_SM1636_SE_TURN_SCREW_FROM_FRAME = 3656878660u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_TURN_SCREW = 2316100272u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
