using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0378 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // FSM設定(連続発音)のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_INTERACT_DETAIL_SERACH]</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        /// <summary>Event[SM0378_SE_TIE_WRAP_CUT]</summary>
        public const uint SND_MOT_SM0378_SE_TIE_WRAP_CUT = 1850036147u;

        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
        //----------------------------------------------------------
        #endregion
    }
}
