//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1889 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH                  = 4070231843u; /// 細部の調査 / 全般
        /// <summary>
        /// Loading and ejecting the disc are separate events.
        /// </summary>
        public const uint SND_MOT_SM_SE_VIDEO_LOADING                          = 2427819508u; /// 機械に映像ディスクを挿入し中央まで送り込む音 / ファーストフード：従業員用映像制作室 モニター
        public const uint SND_MOT_SM_SE_VIDEO_EJECT                            = 2915441863u; /// 機械から映像ディスクを排出する音 / ファーストフード：従業員用映像制作室 モニター
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
