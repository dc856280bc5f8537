
/*
 * Declares twenty-eight uint trigger IDs for the SM6023 door. Five are live motion IDs for a door
 * handled by E.M. (opening roughly, touching, long and short creaks, knob opening), two are live
 * FSM IDs and twenty-one are Obsolete. The seven live members appear with equal names and values
 * in TRIGGER_SND_EVENTLIST_SM6023_UNIQUE. That class also keeps
 * SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON live with the same 49009593 held here as
 * Obsolete. The other twenty Obsolete IDs repeat TRIGGER_SND_EVENTLIST_SM6022 name for name and
 * value for value.
 */
namespace app.wwise
{
    /// <summary>
    /// The two FSM members are told apart by name and value: 1017277154 for the creak noise and
    /// 3480545795 for the auto close. Obsolete has no error flag, so code naming any of the
    /// twenty-one still compiles and still sends the listed value, only with a warning. To drop the
    /// warning without changing behavior, a caller can name the same generic door member in
    /// TRIGGER_SND_EVENTLIST_SM6022, or the locked-by-other-person member in
    /// TRIGGER_SND_EVENTLIST_SM6023_UNIQUE. Removing a member here instead breaks every remaining
    /// use at compile time.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM6023 : TRIGGER_BASE
    {
        /// <summary>[SM_SFX] [SM6023] E.M. ドアを乱暴に開ける音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアに触れる音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアが軋む音(長い)</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアが軋む音(短い)</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886;

        /// <summary>[SM_SFX] [SM6023] E.M. ノブを回しドアを開ける音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121;

        /// <summary>[SM_SFX] [SM6023] 階段開閉制御FSM</summary>
        public const uint
            SND_FSM_SM6023_SE_DOOR_CREAK_NOISE = 1017277154;

        /// <summary>[SM_SFX] [SM6023] 階段開閉制御FSM</summary>
        public const uint
            SND_FSM_SM6023_SE_DOOR_AUTO_CLOSE_FSM = 3480545795;

        /// <summary>
        /// [SM_SFX] ドアが閉まり他者の手により施錠される音
        /// <para>SM6023 階段小部屋は複数開閉方法あるので追加</para>
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593;

        /// <summary>[SM_SFX]  ドアが鍵で施錠され開かない音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_LOCKED = 1944120582;

        /// <summary>[SM_SFX]  ドアを閉める音(クイック)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;

        /// <summary>[SM_SFX]  ドアを閉める音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;

        /// <summary>[SM_SFX]  ドアが脇きの音(早い)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_FAST = 1152056099;

        /// <summary>[SM_SFX]  ドアが脇きの音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_SLOW = 351620461;

        /// <summary>[SM_SFX]  ドアが脇きの音(ストップ)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_STOP = 1467963905;

        /// <summary>[SM_SFX]  鍵穴に鍵を差す音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_INSERT_KEY = 2719981345;

        /// <summary>[SM_SFX]  ドアをノックする音(大)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_L = 1576580005;

        /// <summary>[SM_SFX]  ドアをノックする音(中)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_M = 803933643;

        /// <summary>[SM_SFX]  ドアをノックする音(小)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_S = 823571604;

        /// <summary>[SM_SFX]  ノブを回しドアを開く音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;

        /// <summary>[SM_SFX]  ドアを開く音(ロック解除音)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;

        /// <summary>[SM_SFX]  ドアを開く音(クイック)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;

        /// <summary>[SM_SFX]  ドアを開く音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;

        /// <summary>[SM_SFX]  鍵穴から鍵を抜く音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;

        /// <summary>[SM_SFX]  ノブから手を離す音(金属のこすれる音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;

        /// <summary>
        /// [SM_SFX]  ドアを閉じて施錠する音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;

        /// <summary>
        /// [SM_SFX]  ドアが閉まる音(脇鳴り)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;

        /// <summary>
        /// [SM_SFX]  ドアが閉まる音(脇鳴りロング)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;

        /// <summary>
        /// [SM_SFX]  ドアが閉まる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
    }
}
