//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1885 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_SWITCHBOARD_TYPE_BOX_OPEN              = 2582655341u; /// カチッと音がしてボックスが開く / わかりにくい扉関連
        public const uint SND_FSM_SM1885_SE_ELECTRIC_BOX_UNLOCK                = 2232951200u; /// 電化製品のストッパー解除音 / ファーストフード
        public const uint SND_FSM_SM_SE_ITEM_SET                               = 1773160906u; /// アイテムの持ち手スロットに装着する音 / アイテム操作
        /// <summary>
        /// Unlike its neighbours, this name lacks the SND_ prefix and ends in a long suffix of
        /// letters and digits. Its trailing comment repeats an identifier instead of describing a
        /// sound, so the name must be referenced exactly as written.
        /// </summary>
        public const uint EFF_START_CE6543F93D894154870FEB15444C9920           = 1692597678u; /// SND_TRG_EVT_CODE_APP_SM1885_EFF_START_CE6543F93D894154870FEB15444C9920
    }
}
