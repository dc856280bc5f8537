//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1875 : TRIGGER_BASE
    {
        /// <summary>
        /// DETAIL_SERACH is spelled as it stands. It shares one value across the SM1875, SM1877,
        /// SM1880, SM1887, SM1888 and SM1889 lists, so renaming it means changing every list.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH                  = 4070231843u; /// 細部の調査 / 全般
        public const uint SND_FSM_SM1875_SE_MANUAL_BOOK_PLACE                  = 1913988077u; /// ファーストフード：ゲスト 操作マニュアルを置く音 / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
