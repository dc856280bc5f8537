/*
 * Holds uint trigger IDs as constants on a TRIGGER_BASE subclass. Only SND_FSM_SM0213_TV_NOISE_LP
 * is current; the other five carry Obsolete, so references to them still build but raise a warning
 * with the attribute's message.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0213_CH4 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM0213_TV_NOISE_LP = 0xa8ad4a42;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM0213_TV_TAPE_A = 0xef572345;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM0213_TV_TAPE_B = 0xf5e52781;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_STOP_SM0213_TV_NOISE_LP = 0x548d1f94;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0213_TV_NOISE_AMBASSADOR_LP = 0x28fbfcaa;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_STOP_SM0213_TV_NOISE_AMBASSADOR_LP = 0x34b0949d;
    }
}
