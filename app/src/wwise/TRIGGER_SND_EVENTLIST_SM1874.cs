//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1874 : TRIGGER_BASE
    {
        /// <summary>
        /// This is the only ID in the class without the Obsolete attribute. The TEST_TRIG below it
        /// warns when used, so this is the one constant callers can reference without CS0618.
        /// </summary>
        public const uint SND_FSM_SM1874_SE_SWITCH_ELEVATOR_IN                 = 3926209516u; /// ファーストフード：スタッフ エレベーター搬入スイッチ押す / ファーストフード：スタッフエリアモーター関連
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
