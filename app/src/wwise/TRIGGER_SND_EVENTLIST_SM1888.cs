//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1888 : TRIGGER_BASE
    {
        /// <summary>
        /// This list duplicates SM1887 without the test trigger.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH                  = 4070231843u; /// 細部の調査 / 全般
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT                        = 2412598173u; /// ドアに鍵を差し込む / 施錠を解除する
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN                          = 1739731260u; /// ドアに差した鍵を回す音 / 施錠を解除する
    }
}
