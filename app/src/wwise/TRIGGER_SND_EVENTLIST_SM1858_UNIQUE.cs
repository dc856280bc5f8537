/*
 * Declares uint trigger IDs for SM1858 valve and door motions, with the active SND_MOT_SM1858 set
 * first, then a long obsolete block. That block repeats the SND_MOT_SM1858 IDs that SM1858 also
 * marks obsolete. It also repeats every SND_DF_SM door name of the SM1858 class except
 * AUTO_CLOSE_SOFT, with the same values, so such references compile with a warning and resolve to
 * the same numbers. The System import supplies the Obsolete attribute.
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
    internal class TRIGGER_SND_EVENTLIST_SM1858_UNIQUE : TRIGGER_BASE {
        // ----------------------------------------
        // SM1858_UNIQUE
        // ----------------------------------------
        public const uint SND_MOT_SM1858_SE_UNLOCK = 128886353u; // SND_MOT_SM1858_SE_UNLOCK
        /// <summary>
        /// UNLOCK above, VALVE_DROP and SE_DOOR_CREAK_SLOW carry the same values as the obsolete
        /// copies in the SM1858 class, but here they are active.
        /// </summary>
        public const uint SND_MOT_SM1858_SE_VALVE_DISPATCH = 2247719755u; // SND_MOT_SM1858_SE_VALVE_DISPATCH
        public const uint SND_MOT_SM1858_SE_VALVE_DROP = 3918241370u; // SND_MOT_SM1858_SE_VALVE_DROP
        public const uint SND_MOT_SM1858_SE_VALVE_OPEN = 2753212398u; // SND_MOT_SM1858_SE_VALVE_OPEN
        public const uint SND_MOT_SM1858_SE_DOOR_CREAK_SLOW = 668447097u; // SND_MOT_SM1858_SE_DOOR_CREAK_SLOW
        /// <summary>
        /// SE_DOOR_OPEN, 435082227u, is a separate ID from the obsolete DOOR_OPEN below,
        /// 271445405u; the two names differ only by SE_.
        /// </summary>
        public const uint SND_MOT_SM1858_SE_DOOR_OPEN = 435082227u; // SND_MOT_SM1858_SE_DOOR_OPEN
        /// <summary>
        /// VALVE_OPEN_TIGHT is its own constant, with a value separate from VALVE_OPEN.
        /// </summary>
        public const uint SND_MOT_SM1858_SE_VALVE_OPEN_TIGHT = 2221796304u; // SND_MOT_SM1858_SE_VALVE_OPEN_TIGHT
        /// <summary>
        /// The four GRAB IDs cover grabs A and B for the left and right hand, and each
        /// letter-and-hand combination has one value; for example, B with R_HAND is 1383067435u.
        /// </summary>
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_A_L_HAND = 423602513u; // SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_A_L_HAND
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_A_R_HAND = 3854669878u; // SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_A_R_HAND
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_B_L_HAND = 654202054u; // SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_B_L_HAND
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_B_R_HAND = 1383067435u; // SND_MOT_SM1858_SE_VALVE_DOOR_GRAB_B_R_HAND
        /// <summary>
        /// ROTATE_ADD_A, ROTATE_ADD_B, ROTATE_A and ROTATE_END are four independent values; nothing
        /// in this class links them in sequence.
        /// </summary>
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_ADD_A = 4064042387u; // SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_ADD_A
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_ADD_B = 1034647140u; // SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_ADD_B
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_A = 269538751u; // SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_A
        public const uint SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_END = 65340753u; // SND_MOT_SM1858_SE_VALVE_DOOR_ROTATE_END

        /// <summary>
        /// Every constant from here down is obsolete. Referencing one through this class compiles
        /// with a warning carrying the attribute's message, not an error.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_DOOR_OPEN = 271445405u; // SND_MOT_SM1858_DOOR_OPEN
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_TURN = 1010331807u; // SND_MOT_SM1858_SE_VALVE_TURN
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_TURN_SLOW = 4026655565u; // SND_MOT_SM1858_SE_VALVE_TURN_SLOW
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_BREAK = 1667401334u; // SND_MOT_SM1858_SE_VALVE_BREAK
        /// <summary>
        /// These plain SND_DF_SM door IDs match the values of the SM1858 class, where all but
        /// CLOSE_QUICK and CLOSE_SLOW are still active. AUTO_CLOSE_SOFT has no copy here.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u; // SND_DF_SM
        /// <summary>
        /// OPEN_LOCK here, 3396847122u, is neither of the OPEN_LOCK_POSITION_A and _POSITION_B
        /// values of SM1858_BASIC (345409329u and 2559150546u).
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u; // SND_DF_SM
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u; // SND_DF_SM
        /// <summary>
        /// VALVE_ROLL, like VALVE_TURN, VALVE_TURN_SLOW and VALVE_BREAK above, is obsolete in the
        /// SM1858 class as well, so neither class offers an active form of it.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1858_SE_VALVE_ROLL = 3787673571u; // SND_MOT_SM1858_SE_VALVE_ROLL
    }
}
