/*
 * Defines five current and four Obsolete uint trigger IDs as constants on a TRIGGER_BASE subclass.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0287 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM0287_DOOR_OPEN = 0x9a7f6653;
        /// <summary>
        /// The POSITION_A and POSITION_B creak pairs carry their own values. None of them equals
        /// the Obsolete unsuffixed CREAK_SLOW or CREAK_STOP below.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 0x8592087c;
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 0x9fa8cc31;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 0xf6a4c509;
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 0xe30fa2e5;

        /// <summary>
        /// This is Obsolete here, yet the same value is current under this name in
        /// TRIGGER_SND_EVENTLIST_SM0286 and TRIGGER_SND_EVENTLIST_SM0279.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 0x14f54d6d;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 0x577f5a01;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0287_OPEN_SLOW = 0x409323b1;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
