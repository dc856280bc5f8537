/*
 * Holds large-box slide trigger IDs as constants in three stages: A_START, B and C_END. The older
 * A and C names remain as Obsolete entries with different values, 3989256990 and 1367920937.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1660 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1660_SE_LARGE_BOX_SLIDE_A_START = 1722756832u;
        public const uint SND_MOT_SM1660_SE_LARGE_BOX_SLIDE_B = 2396336358u;
        public const uint SND_MOT_SM1660_SE_LARGE_BOX_SLIDE_C_END = 4143833020u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1660_SE_LARGE_BOX_SLIDE_A = 3989256990u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1660_SE_LARGE_BOX_SLIDE_C = 1367920937u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
