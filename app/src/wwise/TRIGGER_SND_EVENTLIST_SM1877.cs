//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1877 : TRIGGER_BASE
    {
        /// <summary>
        /// This has the same name and value 4070231843u as the detail-search constant in SM1875,
        /// SM1880, SM1887, SM1888 and SM1889, so each of those classes yields the identical ID.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH                  = 4070231843u; /// 細部の調査 / 全般
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
