//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1817 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1817
        // ----------------------------------------
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u; // SND_DF_SM
        /// <summary>
        /// Each constant here sits in the SND_DF_SM group named by its trailing comment, and many
        /// of these names recur with identical values in the SM1824 and SM1858 classes. Because
        /// those are separate types, changing a value here leaves them unchanged. CLOSE_QUICK and
        /// CLOSE_SLOW are active here but carry the Obsolete attribute in SM1858 and SM1858_UNIQUE.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u; // SND_DF_SM
        /// <summary>
        /// The three KNOCK IDs differ only in their L, M and S suffix, and each has its own value.
        /// </summary>
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u; // SND_DF_SM
        /// <summary>
        /// The three AUTO_CLOSE IDs are independent values. This class has no AUTO_CLOSE_SOFT,
        /// though SM1824 and SM1858 each declare one as 882662379u.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u; // SND_DF_SM

    }
}
