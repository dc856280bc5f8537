/*
 * Defines eleven current and four Obsolete uint trigger IDs, mostly door-named, as constants on a
 * TRIGGER_BASE subclass.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0279 : TRIGGER_BASE
    {
        /// <summary>
        /// These eleven names appear with the same values in TRIGGER_SND_EVENTLIST_SM0279_UNIQUE,
        /// where only SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC stays current. A value must change in both
        /// classes for the two to stay equal.
        /// </summary>
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 0x40331661;
        public const uint SND_DF_SM_DOOR_LOCKED = 0x73e0ed06;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 0x44aafb23;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 0x14f54d6d;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 0x577f5a01;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 0xea33d48d;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 0xbca0c918;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 0x5876b30;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 0xb992956a;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 0xbee1eaf5;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 0x349c5beb;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0279_DOOR_OPEN = 0xf77e20e7;

        /// <summary>
        /// SND_DF_DOOR_LOCKED holds a different value from the current SND_DF_SM_DOOR_LOCKED, so
        /// the two are not aliases.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_DOOR_LOCKED = 0x762b96be;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0279_OPEN_AFTER_TELEPHONE = 0x396f5493;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 0xa0feb11b;
    }
}
