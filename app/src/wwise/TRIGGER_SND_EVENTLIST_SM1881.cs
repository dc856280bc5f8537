//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1881 : TRIGGER_BASE
    {
        /// <summary>
        /// Both generic switch events are obsolete. The scene-specific SWITCH_OUT below is the
        /// active one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_SWITCH_ON                              = 2689357948u; /// スイッチ 押す / ファーストフード：スタッフ エレベーター搬入スイッチ
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_SWITCH_RELEASE                         = 1743013349u; /// スイッチ 戻る / ファーストフード：スタッフ エレベーター搬入スイッチ
        public const uint SND_FSM_SM1881_SE_ELEVATOR_SWITCH_OUT                = 407997789u; /// ファーストフード：スタッフ 搬入口のエレベーター外に出るスイッチON / ファーストフード異変解決フロア
    }
}
