using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0374 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // モーション設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0374_SE_ZOE_TIED_ROPE_CUT]</summary>
        public const uint SND_MOT_SM0374_SE_ZOE_TIED_ROPE_CUT = 4181342819u;
        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
        //----------------------------------------------------------
        #endregion
    }
}
