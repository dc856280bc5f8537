/*
 * Mirrors TRIGGER_SND_EVENTLIST_SM0372 in layout and in its shared IDs, but its three crest motion
 * events are its own: each differs in value from the SM0372 one for the same action, for example
 * CREST_INSERT 4107226377 here against 3729511270 there. A caller picking the wrong class
 * therefore gets the other object's event ID without any compile error.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0373 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_INTERACT_DETAIL_SERACH]</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //----------------------------------------------------------
        // モーション設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0373_SE_CREST_INSERT]</summary>
        public const uint SND_MOT_SM0373_SE_CREST_INSERT = 4107226377u;

        /// <summary>Event[SM0373_SE_CREST_ROTATE]</summary>
        public const uint SND_MOT_SM0373_SE_CREST_ROTATE = 3124961922u;

        /// <summary>Event[SM0373_SE_CREST_TRANSFORMATION]</summary>
        public const uint SND_MOT_SM0373_SE_CREST_TRANSFORMATION = 4276043143u;

        //----------------------------------------------------------
        // Message設定のTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_INTERACT_DETAIL_SERACH = 2778465347u;

        /// <summary>
        /// Both obsolete entries carry the same values as in TRIGGER_SND_EVENTLIST_SM0372, so only
        /// the crest IDs tell the two classes apart.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
        //----------------------------------------------------------
        #endregion
    }
}
