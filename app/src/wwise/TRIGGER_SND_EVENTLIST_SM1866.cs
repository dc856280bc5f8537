//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1866 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM1866_SE_FLOOR_HATCH_CANT_OPEN              = 3326035095u; /// フロア床隠し扉:開かない / ファーストフード異変解決フロア
        public const uint SND_FSM_SM1866_SE_FLOOR_HATCH_OPEN                   = 3090303162u; /// フロア床隠し扉:開ける / ファーストフード異変解決フロア
        /// <summary>
        /// TEST_TRIG has the same value 2701046043u and the same Obsolete message in many of these
        /// classes. Any one of them yields an identical ID and an identical CS0618 warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
