namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2065 : TRIGGER_BASE
    {
        /// <summary>SND_DF_SM_DOOR_LOCKED</summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582;
        /// <summary>SND_DF_SM_DOOR_CLOSE_QUICK</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;
        /// <summary>SND_DF_SM_DOOR_CLOSE_SLOW</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;
        /// <summary>SND_DF_SM_DOOR_CREAK_FAST</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099;
        /// <summary>SND_DF_SM_DOOR_CREAK_SLOW</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461;
        /// <summary>SND_DF_SM_DOOR_CREAK_STOP</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905;
        /// <summary>SND_DF_SM_DOOR_INSERT_KEY</summary>
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345;
        /// <summary>SND_DF_SM_DOOR_KNOCK_L</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005;
        /// <summary>SND_DF_SM_DOOR_KNOCK_M</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643;
        /// <summary>SND_DF_SM_DOOR_KNOCK_S</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604;
        /// <summary>SND_DF_SM_DOOR_OPEN_KNOB</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
        /// <summary>SND_DF_SM_DOOR_OPEN_LOCK</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;
        /// <summary>SND_DF_SM_DOOR_OPEN_QUICK</summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;
        /// <summary>SND_DF_SM_DOOR_OPEN_SLOW</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;
        /// <summary>SND_DF_SM_DOOR_PULL_OUT_KEY</summary>
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;
        /// <summary>SND_DF_SM_DOOR_RELEASE_KNOB</summary>
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;
        /// <summary>SND_DF_SM_DOOR_CLOSE_LOCK</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;
        /// <summary>SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;
        /// <summary>SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;
        /// <summary>SND_DF_SM_DOOR_AUTO_CLOSE</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
        /// <summary>SND_FSM_SM_SE_CREST_INSERT</summary>
        public const uint SND_FSM_SM_SE_CREST_INSERT = 1538086420;
    }
}
