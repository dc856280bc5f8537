/*
 * Holds this list's constant trigger IDs. The shared 4070231843 search ID and an FSM item-set ID
 * are current; the entrance and door key entries below are Obsolete.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1640 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;
        /// <summary>
        /// Each Obsolete member still yields its number, so old references build with a warning
        /// instead of failing. TEST_TRIG here is 2701046043, as in other lists.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1640_SE_ENTRANCE_KEY_UNLOCK_A = 1326566928u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1640_SE_ENTRANCE_KEY_UNLOCK_B = 780182108u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1640_SE_DOOR_KEY_OPEN_END = 4100519389u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1640_SE_DOOR_KEY_INSERT = 1582910646u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1640_SE_DOOR_KEY_OPEN = 2694432960u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
