//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_BASIC-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1862_BASIC : TRIGGER_BASE
    {
        /// <summary>
        /// Each door event here has a POSITION_A and a POSITION_B variant with different values, so
        /// the two door positions trigger separate sound events. The same pairs appear with the
        /// same values in the SM1863 BASIC list.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A                     = 1521819894u; ///  施錠した / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A                 = 3889821541u; /// ドアが軋む(テンポ速め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A                 = 2240940156u; /// ドアが軋む(テンポ遅め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A                 = 2678639665u; /// ドアが軋む停止 / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A                  = 1196981469u; /// ドアノブを回転(演出でのみ再生する) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A                  = 3671334172u; /// ドアが勢いよく開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A     = 32983411u; ///自動見開き(左_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A      = 3245499690u; ///自動見開き(右_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A                 = 746160406u; ///閉まった音 / 扉の全般挙動
        /// <summary>
        /// AUTO_CLOSE_SOFT exists only in the BASIC lists and has no unpositioned counterpart in
        /// the plain door set.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A            = 1430540343u; ///優しく閉まった音 / 扉の全般挙動
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A                  = 345409329u; ///かんぬきを開けた音 / 扉を施錠・解錠する
                                                                        
        /// <summary>
        /// This B block mirrors the A block above entry for entry, so any event added to one
        /// position needs a matching entry here.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B                     = 16373081u; ///  施錠した / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B                 = 1522548129u; /// ドアが軋む(テンポ速め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B                 = 4137993481u; /// ドアが軋む(テンポ遅め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B                 = 3809452773u; /// ドアが軋む停止 / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B                  = 3441709023u; /// ドアノブを回転(演出でのみ再生する) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B                  = 61720731u; /// ドアが勢いよく開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B     = 146442958u; ///自動見開き(左_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B      = 2270091926u; ///自動見開き(右_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B                 = 49093945u; ///閉まった音 / 扉の全般挙動
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B            = 467229781u; ///優しく閉まった音 / 扉の全般挙動
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B                  = 2559150546u; ///かんぬきを開けた音 / 扉を施錠・解錠する
    }
}
