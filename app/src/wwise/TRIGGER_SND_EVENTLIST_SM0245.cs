/*
 * Lists three current uint trigger IDs and one Obsolete test ID as constants on a TRIGGER_BASE
 * subclass.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0245 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM0245_BUZZER_ON = 0x7208b32a;
        public const uint SND_FSM_SM0245_FUSE_SET = 0x3a13186a;
        public const uint SND_FSM_SM0245_SE_FUSE_BOX_LIT_GREEN = 0x5a50bce3;

        /// <summary>
        /// TEST_TRIG has this same value, 0xa0feb11b, in each trigger list here that declares it.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
