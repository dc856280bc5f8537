/*
 * Declares positioned door trigger IDs for SM1824_BASIC as uint constants in an A set and a B set,
 * followed by the eleven plain door IDs marked Obsolete. The obsolete ones resolve to exactly the
 * values that the SM1824 class exposes without the attribute, so code using them builds with only
 * a warning and gets the same numbers. The System import supplies the Obsolete attribute.
 */
using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1824_BASIC : TRIGGER_BASE {
        // ----------------------------------------
        // SM1824_BASIC
        // ----------------------------------------
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u; // SND_DF_SM_DOOR_LOCKED
        /// <summary>
        /// Each _POSITION_A value differs from the plain ID named in its trailing comment. For
        /// example, OPEN_KNOB is 3929265293u in the obsolete block below, but 1196981469u and
        /// 3441709023u in its A and B forms.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541u; // SND_DF_SM_DOOR_CREAK_FAST
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u; // SND_DF_SM_DOOR_CREAK_SLOW
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u; // SND_DF_SM_DOOR_CREAK_STOP
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u; // SND_DF_SM_DOOR_OPEN_KNOB
        /// <summary>
        /// Here OPEN_LOCK comes after OPEN_KNOB, an order that differs from the SM1817_BASIC and
        /// SM1858_BASIC classes. The order has no effect, because constants are looked up by name.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329u; // SND_DF_SM_DOOR_OPEN_LOCK
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172u; // SND_DF_SM_DOOR_OPEN_SLOW
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u; // SND_DF_SM_DOOR_AUTO_CLOSE
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343u; // SND_DF_SM_DOOR_AUTO_CLOSE_SOFT
        /// <summary>
        /// The B set mirrors the A set name for name, and all twenty-two values match those in
        /// SM1817_BASIC and SM1858_BASIC.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u; // SND_DF_SM_DOOR_LOCKED
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129u; // SND_DF_SM_DOOR_CREAK_FAST
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u; // SND_DF_SM_DOOR_CREAK_SLOW
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u; // SND_DF_SM_DOOR_CREAK_STOP
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u; // SND_DF_SM_DOOR_OPEN_KNOB
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546u; // SND_DF_SM_DOOR_OPEN_LOCK
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731u; // SND_DF_SM_DOOR_OPEN_SLOW
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926u; // SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u; // SND_DF_SM_DOOR_AUTO_CLOSE
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781u; // SND_DF_SM_DOOR_AUTO_CLOSE_SOFT

        /// <summary>
        /// Each obsolete plain ID shares its base name with a positioned pair above.
        /// SND_DF_SM_DOOR_LOCKED, its _POSITION_A and its _POSITION_B are three distinct values:
        /// 1944120582u, 1521819894u and 16373081u.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u; // SND_DF_SM
        /// <summary>
        /// References through this class raise a compiler warning with the attribute's message, but
        /// the constant's value is still substituted.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u; // SND_DF_SM
        /// <summary>
        /// AUTO_CLOSE_SOFT is obsolete here yet active in SM1824 and SM1858, each with 882662379u.
        /// The attribute only affects references made through this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379u; // SND_DF_SM
    }
}
