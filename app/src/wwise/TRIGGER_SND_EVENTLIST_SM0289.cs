/*
 * Holds two current uint trigger IDs and two Obsolete ones. The Obsolete unlettered
 * SND_MOT_SM0289_STAIRS_OPERATING has a value different from both lettered variants.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0289 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0289_STAIRS_OPERATING_A = 0xe6015a5;
        public const uint SND_MOT_SM0289_STAIRS_OPERATING_B = 0x5585377a;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0289_STAIRS_OPERATING = 0x70da741a;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
