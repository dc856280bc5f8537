//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1862 : TRIGGER_BASE
    {
        /// <summary>
        /// These door IDs are repeated with the same values in the lists for SM1863 and SM1893, so
        /// one sound event serves every scene that uses the shared door set. Changing a value here
        /// without changing the others makes the same name play different events in different
        /// scenes.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED                                = 1944120582u; ///  施錠した / 扉を施錠・解錠する
        /// <summary>
        /// The CLOSE_QUICK and CLOSE_SLOW entries carry the same Japanese description, so the
        /// constant name and value, not the comment, tell the two events apart.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK                           = 3486367287u; ///  ドアが勢いよく閉まる / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW                            = 246897335u; /// ドアが勢いよく閉まる / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_FAST                            = 1152056099u; /// ドアが軋む(テンポ速め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_SLOW                            = 351620461u; /// ドアが軋む(テンポ遅め)、開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CREAK_STOP                            = 1467963905u; /// ドアが軋む停止 / 扉を施錠・解錠する
        /// <summary>
        /// INSERT_KEY, PULL_OUT_KEY and LOCKED all share the description for "locked", so only the
        /// constant names tell these key actions apart.
        /// </summary>
        public const uint SND_DF_SM_DOOR_INSERT_KEY                            = 2719981345u; ///  施錠した / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_KNOCK_L                               = 1576580005u; /// ドアノック(大) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_KNOCK_M                               = 803933643u; /// ドアノック(中) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_KNOCK_S                               = 823571604u; /// ドアノック(小) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_KNOB                             = 3929265293u; /// ドアノブを回転(演出でのみ再生する) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_LOCK                             = 3396847122u; /// かんぬきを開けた音 / 扉を施錠・解錠する
        /// <summary>
        /// OPEN_QUICK and OPEN_SLOW also share one description and differ only in name and value.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK                            = 2202510087u; /// ドアが勢いよく開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_OPEN_SLOW                             = 3164653848u; /// ドアが勢いよく開く / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY                          = 1546016578u; ///  施錠した / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB                          = 3052396428u; ///  かんぬきを開錠 (ガチャ音)(演出でのみ再生する) / 扉を施錠・解錠する
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK                            = 920535805u; ///  かんぬきを閉めた音 / 扉を施錠・解錠する
        /// <summary>
        /// The three AUTO_CLOSE entries drive doors that close by themselves, apart from the lock
        /// and unlock set above.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT                = 92760880u; ///自動見開き(左_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG                 = 3113391466u; ///自動見開き(右_SE用) / 扉の挙動(自動開閉扉の SE 用)
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE                            = 3202476789u; ///閉まった音 / 扉の全般挙動
    }
}
