/*
 * Holds one current uint trigger ID and an Obsolete TEST_TRIG as constants. 0x39fbbb3 is the same
 * value as 0x039fbbb3.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0284 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM0284_SE_CARD_READER_BEEP = 0x39fbbb3;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
