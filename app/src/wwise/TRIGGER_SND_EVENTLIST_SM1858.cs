/*
 * Provides uint trigger IDs under SM1858: an active set of SND_DF_SM door IDs, then obsolete door
 * IDs and SND_MOT_SM1858 IDs. The active door names and values match the SM1817 class, except that
 * CLOSE_QUICK and CLOSE_SLOW are obsolete here and AUTO_CLOSE_SOFT is added. Positioned IDs are
 * declared in SM1858_BASIC, and the active SND_MOT_SM1858 ones in SM1858_UNIQUE. The System import
 * is for the Obsolete attribute.
 */
using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/06 16:42:23
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1858 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1858
        // ----------------------------------------
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u; // SND_DF_SM
        /// <summary>
        /// Positioned forms of this door ID and several others are in SM1858_BASIC, with different
        /// values.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u; // SND_DF_SM
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u; // SND_DF_SM
        /// <summary>
        /// AUTO_CLOSE_SOFT, 882662379u, is the one active door ID here that the SM1817 class lacks.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379u; // SND_DF_SM

        /// <summary>
        /// CLOSE_QUICK and CLOSE_SLOW keep the values that the SM1817 class exposes without the
        /// attribute, so references through either class yield the same numbers.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u; // SND_DF_SM
        /// <summary>
        /// UNLOCK, VALVE_DROP and SE_DOOR_CREAK_SLOW are obsolete here but active with the same
        /// values in SM1858_UNIQUE. VALVE_BREAK, VALVE_ROLL, VALVE_TURN, VALVE_TURN_SLOW and
        /// DOOR_OPEN are obsolete in both classes.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_UNLOCK = 128886353u; // SND_MOT_SM1858_SE_UNLOCK
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_BREAK = 1667401334u; // SND_MOT_SM1858_SE_VALVE_BREAK
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_DROP = 3918241370u; // SND_MOT_SM1858_SE_VALVE_DROP
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_ROLL = 3787673571u; // SND_MOT_SM1858_SE_VALVE_ROLL
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_TURN = 1010331807u; // SND_MOT_SM1858_SE_VALVE_TURN
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_DOOR_CREAK_SLOW = 668447097u; // SND_MOT_SM1858_SE_DOOR_CREAK_SLOW
        /// <summary>
        /// SND_MOT_SM1858_DOOR_OPEN, 271445405u, has no SE_ in its name. It is a different value
        /// from SND_MOT_SM1858_SE_DOOR_OPEN, 435082227u, in SM1858_UNIQUE.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_DOOR_OPEN = 271445405u; // SND_MOT_SM1858_DOOR_OPEN
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_TURN_SLOW = 4026655565u; // SND_MOT_SM1858_SE_VALVE_TURN_SLOW
    }
}
