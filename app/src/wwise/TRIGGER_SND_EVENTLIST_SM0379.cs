using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0379 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_INTERACT_DETAIL_SERACH]</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
        //----------------------------------------------------------
        #endregion
    }
}
