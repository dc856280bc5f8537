/*
 * Holds one current uint trigger ID and an Obsolete TEST_TRIG as constants on a TRIGGER_BASE
 * subclass.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0272 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0272_INTERPHONE_BUZZ = 0x726c520a;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
