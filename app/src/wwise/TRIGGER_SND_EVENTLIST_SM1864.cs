//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1864 : TRIGGER_BASE
    {
        /// <summary>
        /// Each System.Obsolete attribute covers only the one constant declared right after it. Any
        /// reference to these door-end IDs therefore raises compiler warning CS0618. No error flag
        /// is passed, so builds still succeed unless warnings are treated as errors.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_LEFT_END              = 4112526214u; /// エレベーター(扉再生終わり)_左扉開け引き / エレベーター
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_RIGHT_END             = 2529138876u; /// エレベーター(扉再生終わり)_右扉開け引き / エレベーター
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_ELEVATOR_CLOSE_LEFT_END             = 1432726642u; /// エレベーター(扉再生終わり)_左扉閉じ込み / エレベーター
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_ELEVATOR_CLOSE_RIGHT_END            = 3058419751u; /// エレベーター(扉再生終わり)_右扉閉じ込み / エレベーター
        /// <summary>
        /// This loop knock ID and the single-shot SND_FSM_SM1864_SE_ELEVATOR_KNOCK_BY_MOLDED are
        /// both obsolete, so neither variant avoids the warning. Only the LP and SINGLE tags in
        /// their trailing comments tell the two apart.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1864_SE_ELEVATOR_KNOCK_BY_MOLDED_LP         = 624630485u; /// エレベーター(EM4000_V_THREAT_INSIDE_ELEVATORの鋳型再生後のみ再生)_ノック(複数回再生パターン)【LP】 / エレベーター最深部
        /// <summary>
        /// These four lobby door open and close IDs carry no Obsolete attribute, unlike the _END
        /// IDs above that use the same left and right split. Code that references them compiles
        /// without warnings.
        /// </summary>
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_LEFT                  = 376421126u; /// エレベーター(扉開き)_左扉開け引き / エレベーターロビー
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_RIGHT                 = 45550925u; /// エレベーター(扉開き)_右扉開け引き / エレベーターロビー
        public const uint SND_MOT_SM1864_SE_ELEVATOR_CLOSE_LEFT                 = 2556345154u; /// エレベーター(扉閉じ)_左扉閉じ込み / エレベーターロビー
        public const uint SND_MOT_SM1864_SE_ELEVATOR_CLOSE_RIGHT                = 2851289180u; /// エレベーター(扉閉じ)_右扉閉じ込み / エレベーターロビー
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1864_SE_ELEVATOR_KNOCK_BY_MOLDED            = 1197440706u; /// エレベーター(EM4000_V_THREAT_INSIDE_ELEVATORの鋳型再生後のみ再生)_ノック(複数回再生パターン)【SINGLE】 / エレベーター最深部
        /// <summary>
        /// The trailing comment marks this as a loop.
        /// SND_FSM_SM1864_SE_ELEVATOR_OPERATION_NOISE_LP_STOP, whose comment reads as stopping this
        /// noise, is a separate constant, so starting and stopping use two different values.
        /// </summary>
        public const uint SND_FSM_SM1864_SE_ELEVATOR_OPERATION_NOISE_LP         = 839920375u; /// エレベーター(稼働中)_稼働音(エレベーターロビー、エレベーター最深部)【LP】 / エレベーター
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1864_SE_EM4000_V_THREAT_INSIDE_ELEVATOR_LP  = 1930293493u; /// エレベーターロビー(複数回再生パターン)【LP】 / エレベーター最深部
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1864_SE_EM4000_V_THREAT_INSIDE_ELEVATOR     = 2327244933u; /// エレベーターロビー(複数回再生パターン)【SINGLE】 / エレベーター最深部
        public const uint SND_FSM_SM1864_SE_ELEVATOR_REACHED                    = 2670482986u; /// エレベーター(稼働音停止、到着音鳴らす)_到着 / エレベーター最深部
        public const uint SND_FSM_SM_SE_BUMPY_RIDE                              = 509478781u; /// エレベーター(ガタゴト走行音)_ガタゴト走行音 / エレベーター最深部
        public const uint SND_MOT_SM1864_SE_ELEVATOR_PLACE_L_HAND               = 3916252633u; /// エレベーター(エレベーターパネル上の左手)_キーロック、ボタン押下_汎用 / エレベーターロビー
        public const uint SND_MOT_SM1864_SE_ELEVATOR_PLACE_R_HAND               = 1793045710u; /// エレベーター(エレベーターパネル上の右手)_キーロック、ボタン押下_汎用 / エレベーター最深部
        /// <summary>
        /// The manual open IDs come in start and _END pairs for each side, four constants in all.
        /// Unlike the motorised _END IDs at the top of the class, none of them is marked obsolete.
        /// </summary>
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_MANUALLY_L_DOOR       = 76874715u; /// エレベーター(扉開き)_左扉手動引き / エレベーター最深部
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_MANUALLY_R_DOOR       = 2529116193u; /// エレベーター(扉開き)_右扉手動開き / エレベーター最深部
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_MANUALLY_L_DOOR_END   = 2526128974u; /// エレベーター(扉開き音再生終わり)_左扉手動引き / エレベーター最深部
        public const uint SND_MOT_SM1864_SE_ELEVATOR_OPEN_MANUALLY_R_DOOR_END   = 2141654326u; /// エレベーター(扉開き音再生終わり)_右扉手動開き / エレベーター最深部
        public const uint SND_FSM_SM1864_SE_ELEVATOR_OPERATION_NOISE_LP_STOP    = 2572902369u; /// エレベーター(稼働音停止、到着音鳴らす)_稼働音(停止) / エレベーター最深部
        public const uint SND_AUTO_SM1864_SE_ELEVATOR_FUN_MOVE_LP               = 2929382788u; /// エレベーター(EM4000_F_THREAT_INSIDE_ELEVATOR手前の演出の時のみ鳴る)_稼働音(再生時増大中に稼働音3残響増幅) / エレベーター最深部
        /// <summary>
        /// These last three obsolete IDs have no trailing description, so the name is the only hint
        /// at which sound each belongs to.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1864_SE_OPERATION_NOISE_LP                  = 2239549863u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_OPEN                                = 3877901967u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1864_SE_CLOSE                               = 1943547213u;
    }
}
