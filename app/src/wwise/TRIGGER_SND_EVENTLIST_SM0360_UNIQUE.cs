/*
 * Declares door trigger IDs, keeping motion event IDs live and older message and FSM switch-group
 * IDs only under the Obsolete attribute. Every obsolete constant has the same name and value as a
 * non-obsolete one in TRIGGER_SND_EVENTLIST_SM0360, and the five motion IDs shared with that class
 * match too, so moving a caller between the two classes changes only whether it gets a warning.
 * SND_MOT_SM0360_SE_DOOR_OPEN_SLOW is not declared in that class at all.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0360_UNIQUE : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // Motion設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0360_SE_KEY_TURN]</summary>
        public const uint SND_MOT_SM0360_SE_KEY_TURN = 3606956277u;

        /// <summary>Event[SM0360_SE_DOOR_OPEN_KNOB]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_OPEN_KNOB = 1622450224u;

        /// <summary>Event[SM0360_SE_DOOR_OPEN_SLOW]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_OPEN_SLOW = 2763126537u;

        /// <summary>Event[SM0360_SE_DOOR_CREAK_FAST]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CREAK_FAST = 106739900u;

        /// <summary>Event[SM0360_SE_DOOR_CREAK_SLOW]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CREAK_SLOW = 1868674920u;

        /// <summary>Event[SM0360_SE_DOOR_CLOSE_SLOW]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CLOSE_SLOW = 3714067376u;

        //----------------------------------------------------------
        // [旧]Message設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0360_SE_DOOR_CLOSE_QUICK = 1981838729u;

        /// <summary>
        /// Like DOOR_CLOSE_QUICK above, this message-heading ID is still live and unmarked in
        /// TRIGGER_SND_EVENTLIST_SM0360, so the warning comes from naming this class, not from the
        /// value.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0360_SE_DOOR_OPEN_QUICK = 334895750u;

        //----------------------------------------------------------
        // [旧]FSM設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

        /// <summary>
        /// Obsolete is a compile-time marker only: the value is unchanged, so a caller that
        /// switches classes to silence the warning still gets 3486367287.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

        /// <summary>
        /// This switch-group DOOR_OPEN_SLOW and the live motion event
        /// SND_MOT_SM0360_SE_DOOR_OPEN_SLOW share a name stem but not a value, 3164653848 against
        /// 2763126537, so one cannot stand in for the other.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        /// <summary>
        /// The last three entries sit under the auto-playback heading in
        /// TRIGGER_SND_EVENTLIST_SM0360 but are grouped with the FSM IDs here; their values are the
        /// same in both.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;

        //----------------------------------------------------------
        #endregion
    }
}
