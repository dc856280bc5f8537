/*
 * Defines three current and three Obsolete uint trigger IDs as constants on a TRIGGER_BASE
 * subclass.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0256 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM256_SE_POT_LID_GRABBED = 0x5c856d9a;
        public const uint SND_MOT_SM256_SE_POT_LID_DROP = 0x6f63e5d7;
        public const uint SND_MOT_SM0256_PL_HAND_SCRATCH = 0x92b67b02;

        /// <summary>
        /// This holds a different value from the current SND_MOT_SM256_SE_POT_LID_GRABBED, so the
        /// two names are not interchangeable.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_POT_LID_GRABBED = 0xd7b07e5c;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM256_SE_POT_LID_PLACE = 0xa33c9f1b;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
