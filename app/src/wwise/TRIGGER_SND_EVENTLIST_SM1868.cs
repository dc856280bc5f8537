//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1868 : TRIGGER_BASE
    {
        /// <summary>
        /// The green and red all-lit sounds are two separate constants, so the caller picks the
        /// colour by which ID it passes. The trailing comment on
        /// SND_FSM_SM1868_SE_ELECTRIFICATION_FAIL ties that fail sound to the red state.
        /// </summary>
        public const uint SND_FSM_SM1868_SE_ELECTRIFICATION_ALL_GREEN          = 1946657403u; /// 電化製品(全点灯・緑[SE])_STAFFONLYを開けると、右側 後ろから全点灯 / ファーストフード:ゲストエリアモーター関連
        public const uint SND_FSM_SM1868_SE_ELECTRIFICATION_ALL_RED            = 1883378361u; /// 電化製品(全点灯・赤[SE])_STAFFONLYを開けると、右側 後ろから全点灯 / ファーストフード:ゲストエリアモーター関連
        public const uint SND_FSM_SM1868_SE_ELECTRIFICATION_FAIL               = 1093196230u; /// 電化製品解除(失敗)_電化製品(全点灯・赤[SE])の状態でベランダの電卓を操作するとなる / ファーストフード:ゲストエリアモーター関連
        public const uint SND_FSM_SM1868_SE_ELECTRIC_BOX_UNLOCK                = 2954295037u; /// 電化製品のストッパー解除音 / ファーストフード：ゲストガラス扉のアイテム類
        /// <summary>
        /// As in the other classes, this obsolete TEST_TRIG has the shared value 2701046043u.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
