//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1882 : TRIGGER_BASE
    {
        /// <summary>
        /// A and B share one trailing description, so only their names and their values 1353706890u
        /// and 561552799u separate them. The class gives no rule for when each is used.
        /// </summary>
        public const uint SND_MOT_SM_SE_BOX_OPEN_A                             = 1353706890u; /// 箱が開く音 / ファーストフード：スタッフ電化製品ボックス開く
        public const uint SND_MOT_SM_SE_BOX_OPEN_B                             = 561552799u; /// 箱が開く音 / ファーストフード：スタッフ電化製品ボックス開く
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
