//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1876 : TRIGGER_BASE
    {
        /// <summary>
        /// The ten switch-on suffixes skip numbers (02, 04, 05, 07, 10, 11, 12, 14, 15, 18), and
        /// the class holds no array or lookup, so a caller cannot build the ID from an index.
        /// Mapping a switch number to a constant needs explicit code, and a number such as 03 has
        /// no constant at all. None of these constants has a trailing description, so the names are
        /// the only guide.
        /// </summary>
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_02                       = 1058593946u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_04                       = 2408759979u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_05                       = 4013426238u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_07                       = 4256263179u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_10                       = 436803126u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_11                       = 4158998363u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_12                       = 1946055620u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_14                       = 2276598921u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_15                       = 2204476186u;
        public const uint SND_MOT_SM1876_SE_SWITCH_ON_18                       = 635847273u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
