/*
 * Holds door trigger IDs: seven live motion event IDs, four more under a heading that marks their
 * event use as undecided, and the door FSM switch-group IDs kept only as obsolete constants. The
 * seven motion IDs match by name and value those in TRIGGER_SND_EVENTLIST_SM0365, and each
 * obsolete switch-group ID matches the live one of the same name there and in
 * TRIGGER_SND_EVENTLIST_SM0390, so the attribute changes which warnings appear, never which number
 * a caller gets.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0365_UNIQUE : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // Motion設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0365_SE_DOOR_OPEN_LOCK]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_OPEN_LOCK = 3357471636u;

        /// <summary>Event[SM0365_SE_DOOR_OPEN_KNOB]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_OPEN_KNOB = 3216619269u;

        /// <summary>Event[SM0365_SE_DOOR_CREAK_FAST]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_CREAK_FAST = 1927064530u;

        /// <summary>Event[SM0365_SE_DOOR_CLOSE_QUICK]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_CLOSE_QUICK = 3842056520u;

        /// <summary>Event[SM0365_SE_DOOR_CREAK_SLOW]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_CREAK_SLOW = 823056046u;

        /// <summary>Event[SM0365_SE_DOOR_OPEN_QUICK]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_OPEN_QUICK = 1694654410u;

        /// <summary>Event[SM0365_SE_DOOR_CLOSE_LOCK]</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_CLOSE_LOCK = 1312959753u;

        //----------------------------------------------------------
        // 使用Event未定
        //----------------------------------------------------------

        /// <summary>Event[SM0365_SE_DOOR_CLOSE_QUICK_EM3200]NotRefInAnimListData.xlsx</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_CLOSE_QUICK_EM3200 = 2099411459u;

        /// <summary>Event[SM0365_SE_DOOR_OPEN_KNOB_EM3200]NotRefInAnimListData.xlsx</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_OPEN_KNOB_EM3200 = 1764450533u;

        /// <summary>Event[SM0365_SE_DOOR_OPEN_QUICK_EM3200]NotRefInAnimListData.xlsx</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_OPEN_QUICK_EM3200 = 4241523097u;

        /// <summary>Event[SM0365_SE_DOOR_UNLOCK_FF040]NotRefInAnimListData.xlsx</summary>
        public const uint SND_MOT_SM0365_SE_DOOR_UNLOCK_FF040 = 3413041266u;

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

        /// <summary>
        /// These are plain uint constants like the live ones; only the attribute, which makes the
        /// compiler warn at each use, sets them apart, and the warning does not stop the build
        /// unless warnings are treated as errors.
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

        /// <summary>
        /// Not the same number as the live motion event SND_MOT_SM0365_SE_DOOR_OPEN_KNOB above:
        /// this switch-group ID is 3929265293 and the event is 3216619269, so the two cannot be
        /// swapped.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

        /// <summary>
        /// The same holds for OPEN_LOCK, 3396847122 here against 3357471636 for the motion event,
        /// and for CLOSE_LOCK further down.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        /// <summary>
        /// The auto-close trio ends the obsolete run; its three values also appear, unmarked, under
        /// the auto-playback heading of TRIGGER_SND_EVENTLIST_SM0390.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

        /// <summary>
        /// The EM3200 variants above carry values different from the plain motion IDs of the same
        /// stem, for example CLOSE_QUICK_EM3200 2099411459 against CLOSE_QUICK 3842056520.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;

        //----------------------------------------------------------
        #endregion
    }
}
