//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1880 : TRIGGER_BASE
    {
        /// <summary>
        /// This list holds only the shared detail-search ID and has no test trigger.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH                  = 4070231843u; /// 細部の調査 / 全般
    }
}
