/*
 * Lists locker trigger IDs as compile-time constants on a TRIGGER_BASE subclass, with open, close
 * and slightly-open entries each followed by an _END entry.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1581 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1581_SE_LOCKER_OPEN = 2135039137u;
        public const uint SND_MOT_SM1581_SE_LOCKER_CLOSE = 145782694u;
        public const uint SND_MOT_SM1581_SE_LOCKER_OPEN_END = 4234855270u;
        public const uint SND_MOT_SM1581_SE_LOCKER_CLOSE_END = 2430424186u;
        public const uint SND_MOT_SM1581_SE_LOCKER_SLIGHTLY_OPEN = 1093543433u;
        public const uint SND_MOT_SM1581_SE_LOCKER_SLIGHTLY_OPEN_END = 654693900u;
        /// <summary>
        /// Members under System.Obsolete still compile, but each use raises a compiler warning.
        /// SND_MOT_SM_SE_CLOSET_OPEN's value 4111233390 is also declared without the attribute in
        /// SM1668.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1581_SE_CLOSET_CLOSE = 3546610751u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387u;
    }
}
