//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_V_DIALOGUE-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1868_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// This is the same value as the obsolete entry in the SM1864 dialogue list, but it is
        /// active here.
        /// </summary>
        public const uint SND_MSG_C41_EM9999_1165                              = 1659889695u; /// SND_MSG_C41_EM9999_1165：そうだった…助けを呼ばなきゃ。 / 
    }
}
