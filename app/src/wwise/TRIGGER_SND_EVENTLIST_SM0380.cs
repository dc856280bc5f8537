using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0380 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // FSM設定(連続発音)のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_INTERACT_DETAIL_SERACH]</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        /// <summary>Event[SM0380_SE_MEDICINE_MATERIAL_B_SHAKE]</summary>
        public const uint SND_MOT_SM0380_SE_MEDICINE_MATERIAL_B_SHAKE = 3769573959u;

        /// <summary>Event[SM0380_SE_PICKUP]</summary>
        public const uint SND_MOT_SM0380_SE_PICKUP = 3663678695u;
        //----------------------------------------------------------
        #endregion
    }
}
