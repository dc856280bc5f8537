//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1867 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM1867_SE_SHUTTER_CLOSE_A                    = 3673562311u; /// シャッター閉じ_A / ファーストフード：スタッフエリアモーター関連
        public const uint SND_MOT_SM1867_SE_SHUTTER_CLOSE_B                    = 3416935934u; /// シャッター閉じ_B / ファーストフード：スタッフエリアモーター関連
        /// <summary>
        /// This shares its name and value 1944120582u with the door-locked constant in
        /// TRIGGER_SND_EVENTLIST_SM1862, SM1863 and SM1893, so switching which class a caller
        /// references leaves the ID unchanged. Unlike those, it has no trailing description.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED                                = 1944120582u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
