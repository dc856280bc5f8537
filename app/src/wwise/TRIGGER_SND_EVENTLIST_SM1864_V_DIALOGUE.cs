//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_V_DIALOGUE-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1864_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// This constant is marked obsolete here. The same name with the same value 1659889695u is
        /// declared without the attribute in TRIGGER_SND_EVENTLIST_SM1868_V_DIALOGUE, so
        /// referencing it through that class yields the identical ID with no warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM9999_1165                              = 1659889695u; /// SND_MSG_C41_EM9999_1165：そうだった…助けを呼ばなきゃ。 / 
        public const uint SND_MSG_F50_EM9999_0670                              = 1037921722u; /// SND_MSG_F50_EM9999_0670：むり。開かない！ / 
        public const uint SND_MSG_C41_EM3550_1180                              = 3788442799u; /// SND_MSG_C41_EM3550_1180：お願い早く直して！ / 
    }
}
