//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1865 : TRIGGER_BASE
    {
        /// <summary>
        /// The SM1865 elevator has a single hand and door, unlike the left and right pairs in
        /// SM1864.
        /// </summary>
        public const uint SND_MOT_SM1865_SE_ELEVATOR_PLACE_HAND                = 548316631u; /// エレベーター(エレベーターパネル上の手)_キーロック、ボタン押下_汎用 / エレベーター
        public const uint SND_MOT_SM1865_SE_ELEVATOR_OPEN_MANUALLY             = 1556094038u; /// エレベーター(扉開き)_手動引き / エレベーター
        /// <summary>
        /// The _END entry shares the description of the manual-open event but is a separate ID.
        /// </summary>
        public const uint SND_MOT_SM1865_SE_ELEVATOR_OPEN_MANUALLY_END         = 3301305005u; /// エレベーター(扉開き)_手動引き / エレベーター
    }
}
