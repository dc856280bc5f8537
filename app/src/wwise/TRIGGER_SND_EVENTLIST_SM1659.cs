/*
 * Holds under-floor lid and door trigger IDs as constants. The current open ID uses the generic
 * SM_SE name, while the SM1659-specific open and close names are Obsolete.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1659 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1659_SE_LID_CLOSE = 4078096622u;
        public const uint SND_MOT_SM_SE_UNDERFLOOR_DOOR_OPEN = 2052579245u;
        public const uint SND_MOT_SM1659_SE_UNDERFLOOR_LID_SLIDE = 2156618610u;
        /// <summary>
        /// SND_MOT_SM1659_SE_UNDERFLOOR_DOOR_OPEN is 3603388806, not the current 2052579245, so
        /// replacing it changes the ID sent.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_UNDERFLOOR_DOOR_CLOSE = 1132793298u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1659_SE_UNDERFLOOR_DOOR_CLOSE = 2362270552u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1659_SE_UNDERFLOOR_DOOR_OPEN = 3603388806u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
