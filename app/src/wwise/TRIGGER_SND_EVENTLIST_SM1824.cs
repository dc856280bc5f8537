//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 9:54:34
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1824 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1824
        // ----------------------------------------
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u; // SND_DF_SM
        /// <summary>
        /// All eleven IDs in this class recur with the same values as active constants in SM1858
        /// and as obsolete ones in SM1824_BASIC. SM1817 has all of them except AUTO_CLOSE_SOFT.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u; // SND_DF_SM
        /// <summary>
        /// Door IDs not listed here, such as the KNOCK, key and CLOSE ones of the SM1817 class,
        /// cannot be reached through this class.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u; // SND_DF_SM
        /// <summary>
        /// The positioned variants of these IDs are in SM1824_BASIC, with separate values.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379u; // SND_DF_SM
    }
}
