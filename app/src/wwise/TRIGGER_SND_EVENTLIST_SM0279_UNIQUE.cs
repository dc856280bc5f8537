/*
 * Mirrors the door trigger IDs of TRIGGER_SND_EVENTLIST_SM0279 on a TRIGGER_BASE subclass, using
 * identical names and values. It leaves only SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC current and marks
 * the other ten Obsolete.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0279_UNIQUE : TRIGGER_BASE
    {
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 0x40331661;

        /// <summary>
        /// This is Obsolete here but current, with the same value, in TRIGGER_SND_EVENTLIST_SM0279
        /// and TRIGGER_SND_EVENTLIST_SM0286. Switching the class qualifier removes the warning
        /// without changing the number read.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 0x73e0ed06;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 0x44aafb23;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 0x14f54d6d;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 0x577f5a01;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 0xea33d48d;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 0xbca0c918;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 0x5876b30;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 0xb992956a;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 0xbee1eaf5;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 0x349c5beb;
    }
}
