//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1890 : TRIGGER_BASE
    {
        /// <summary>
        /// Only SWAY is still active. The MOVE and SWING events are marked for removal.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1890_SE_CHANDELIER_MOVE                    = 3881904667u; /// ファーストフード：廊下中央 シャンデリア 移動(REMOVED_CHANDELIER) / ファーストフードロビー
        public const uint SND_MOT_SM1890_SE_CHANDELIER_SWAY                    = 2302453236u; /// ファーストフード：廊下中央 シャンデリア スウェイ / ファーストフードロビー
        /// <summary>
        /// The MOT and FSM variants of CHANDELIER_MOVE have different values, and both are
        /// obsolete.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1890_SE_CHANDELIER_MOVE                    = 1183711915u; /// ファーストフード：廊下中央 シャンデリア 移動 / ファーストフードロビー
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1890_SE_CHANDELIER_SWING                   = 1192977723u; /// ファーストフード：廊下中央 1階 シャンデリア スイング / ファーストフードロビー
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
