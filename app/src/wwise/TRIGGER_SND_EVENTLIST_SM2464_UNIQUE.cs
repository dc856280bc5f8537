
/*
 * Lists door trigger IDs for two positions, A and B, as uint constants that the compiler copies
 * into every place they are used. Only the two locked-door IDs are live; the other twenty are
 * marked Obsolete, so code still naming them builds with a warning rather than an error and keeps
 * sending the same value. All twenty-two names and values match TRIGGER_SND_EVENTLIST_SM6022_BASIC
 * one for one, so a value read at run time cannot tell which of the two classes supplied it.
 */
namespace app.wwise
{
    /// <summary>
    /// Only SND_DF_SM_DOOR_LOCKED_POSITION_A (1521819894) and SND_DF_SM_DOOR_LOCKED_POSITION_B
    /// (16373081) are free of warnings. Each A member has a B twin with its own value, and no two
    /// members here share a value, so swapping an A name for its B name sends a different ID.
    /// Several values, such as 3889821541 and 4137993481, lie above int.MaxValue of 2147483647, so
    /// converting them to int needs an unchecked cast and yields a negative number. Because these
    /// are const, a changed value reaches only code rebuilt against it, and removing an Obsolete
    /// member turns its remaining uses into compile errors.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2464_UNIQUE : TRIGGER_BASE
    {
        /// <summary>[SM_POS-A] ドアが鍵で施錠され開かない音</summary>
        public const uint
            SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;

        /// <summary>[SM_POS-B] ドアが鍵で施錠され開かない音</summary>
        public const uint
            SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;

        /// <summary>
        /// [SM_POS-A] ドアが脇きの音(早い)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541;

        /// <summary>
        /// [SM_POS-A] ドアが脇きの音(ゆっくり)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156;

        /// <summary>
        /// [SM_POS-A] ドアが脇きの音(ストップ)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665;

        /// <summary>
        /// [SM_POS-A] ノブを回しドアを開く音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;

        /// <summary>
        /// [SM_POS-A] ドアを開く音(ゆっくり)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172;

        /// <summary>
        /// [SM_POS-A] ドアが閉まる音(軋み短)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411;

        /// <summary>
        /// [SM_POS-A] ドアが閉まる音(軋み長)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690;

        /// <summary>
        /// [SM_POS-A] ドアが閉まる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;

        /// <summary>
        /// [SM_POS-A] ドアが閉まる音(ソフト)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;

        /// <summary>
        /// [SM2464-POS-A] ドアが閉まらず施錠される音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;

        /// <summary>
        /// [SM_POS-B] ドアが脇きの音(早い)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129;

        /// <summary>
        /// [SM_POS-B] ドアが脇きの音(ゆっくり)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481;

        /// <summary>
        /// [SM_POS-B] ドアが脇きの音(ストップ)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773;

        /// <summary>
        /// [SM_POS-B] ノブを回しドアを開く音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;

        /// <summary>
        /// [SM_POS-B] ドアを開く音(ゆっくり)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731;

        /// <summary>
        /// [SM_POS-B] ドアが閉まる音(軋み短)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958;

        /// <summary>
        /// [SM_POS-B] ドアが閉まる音(軋み長)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926;

        /// <summary>
        /// [SM_POS-B] ドアが閉まる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945;

        /// <summary>
        /// [SM_POS-B] ドアが閉まる音(ソフト)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781;

        /// <summary>
        /// [SM2464-POS-B] ドアが閉まらず施錠される音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546;
    }
}
