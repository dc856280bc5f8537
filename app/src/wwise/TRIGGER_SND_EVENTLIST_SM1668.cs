/*
 * Holds closet and shelf trigger IDs as constants. Only the first two entries are current; the
 * rest are Obsolete and warn on use.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1668 : TRIGGER_BASE	{
        /// <summary>
        /// 4111233390 is declared here without the attribute but carries it under the same name in
        /// SM1581, so whether a warning appears depends on which class a caller names.
        /// </summary>
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390u;
        public const uint SND_MOT_SM_SE_METAL_CLOSET_CLOSE = 4192581801u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_SHELF_DOOR_OPEN = 2211534086u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_SHELF_OPEN = 2252660934u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1668_SE_SHELF_OPEN = 566528009u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
