//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/06 16:42:23
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1858_BASIC : TRIGGER_BASE {
        // ----------------------------------------
        // SM1858_BASIC
        // ----------------------------------------
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u; // SND_DF_SM_DOOR_LOCKED
        /// <summary>
        /// Each _POSITION_A or _POSITION_B constant holds its own value, not that of the plain
        /// SM1858 door ID named in the trailing comment. For example, CREAK_FAST is 1152056099u in
        /// the SM1858 class, 3889821541u as A and 1522548129u as B.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541u; // SND_DF_SM_DOOR_CREAK_FAST
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u; // SND_DF_SM_DOOR_CREAK_SLOW
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u; // SND_DF_SM_DOOR_CREAK_STOP
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u; // SND_DF_SM_DOOR_OPEN_KNOB
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172u; // SND_DF_SM_DOOR_OPEN_SLOW
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u; // SND_DF_SM_DOOR_AUTO_CLOSE
        /// <summary>
        /// The SM1858 class also declares a plain AUTO_CLOSE_SOFT, 882662379u, alongside these
        /// positioned forms.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343u; // SND_DF_SM_DOOR_AUTO_CLOSE_SOFT
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329u; // SND_DF_SM_DOOR_OPEN_LOCK
        /// <summary>
        /// The B block lists the same eleven events in the same order as the A block, each with a
        /// distinct value.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u; // SND_DF_SM_DOOR_LOCKED
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129u; // SND_DF_SM_DOOR_CREAK_FAST
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u; // SND_DF_SM_DOOR_CREAK_SLOW
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u; // SND_DF_SM_DOOR_CREAK_STOP
        /// <summary>
        /// There are no positioned IDs here for KNOCK, INSERT_KEY, PULL_OUT_KEY, RELEASE_KNOB,
        /// OPEN_QUICK or CLOSE_LOCK; only the plain forms in SM1858 cover those.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u; // SND_DF_SM_DOOR_OPEN_KNOB
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731u; // SND_DF_SM_DOOR_OPEN_SLOW
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u; // SND_DF_SM_DOOR_AUTO_CLOSE
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781u; // SND_DF_SM_DOOR_AUTO_CLOSE_SOFT
        /// <summary>
        /// These twenty-two names and values are repeated exactly in SM1817_BASIC and SM1824_BASIC.
        /// Each class is a separate type, so editing a value here leaves the others as they are.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546u; // SND_DF_SM_DOOR_OPEN_LOCK
    }
}
