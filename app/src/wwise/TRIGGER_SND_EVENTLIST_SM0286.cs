/*
 * Lists twenty current uint door trigger IDs as constants on a TRIGGER_BASE subclass, with no
 * Obsolete entries.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0286 : TRIGGER_BASE
    {
        /// <summary>
        /// Values here match the same-named constants in TRIGGER_SND_EVENTLIST_SM0279, where they
        /// are also current. They also match those in TRIGGER_SND_EVENTLIST_SM0279_UNIQUE and
        /// TRIGGER_SND_EVENTLIST_SM0287, where some are Obsolete. A changed number must be kept in
        /// step across these classes.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 0x73e0ed06;
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 0xcfcdbe37;
        /// <summary>
        /// 0xeb75ab7 is written with seven hex digits and equals 0x0eb75ab7. Likewise,
        /// SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT's 0x5876b30 equals 0x05876b30.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 0xeb75ab7;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 0x44aafb23;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 0x14f54d6d;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 0x577f5a01;
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 0xa21f9f21;
        public const uint SND_DF_SM_DOOR_KNOCK_L = 0x5df8b3a5;
        public const uint SND_DF_SM_DOOR_KNOCK_M = 0x2feb0dcb;
        public const uint SND_DF_SM_DOOR_KNOCK_S = 0x3116b494;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 0xea33d48d;
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 0xca77c612;
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 0x8347a307;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 0xbca0c918;
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 0x5c265742;
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 0xb5efdf8c;
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 0x36de42fd;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 0x5876b30;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 0xb992956a;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 0xbee1eaf5;
    }
}
