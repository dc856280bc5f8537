
/*
 * Holds two live uint trigger IDs for a presentation door at SM6029: one for the opening as it
 * starts and one for when it has finished opening. These are followed by twenty Obsolete generic
 * door IDs. The generic members repeat TRIGGER_SND_EVENTLIST_SM6029 exactly, name for name and
 * value for value. The numbers sent are therefore the same whichever class a caller names; only
 * the compiler warning differs.
 */
namespace app.wwise
{
    /// <summary>
    /// The two presentation values, 3000615753 and 4243156274, are both above 2147483647 and differ
    /// from all twenty generic values, so they cannot be mistaken for a generic door sound by
    /// value. Converting them to int requires an unchecked cast and gives negative numbers, so code
    /// that stores these IDs should keep them as uint. Obsolete here carries only a message, so the
    /// generic members build with warnings. Removing one makes each remaining use a compile error;
    /// the matching member in TRIGGER_SND_EVENTLIST_SM6029 is the warning-free replacement with the
    /// same value.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM6029_UNIQUE : TRIGGER_BASE
    {
        // 演出用
        /// <summary>[SM6029] ドアが開く音(開始)演出用</summary>
        public const uint
            SND_MOT_SM6029_SE_DOOR_OPEN_PRESENTATION = 3000615753;

        /// <summary>[SM6029] ドアが開く音(停止)演出用</summary>
        public const uint
            SND_MOT_SM6029_SE_DOOR_OPENED_PRESENTATION = 4243156274;

        /// <summary>[SM_SFX] ドアが錠で施錠され開かない音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_LOCKED = 1944120582;

        /// <summary>[SM_SFX] ドアを閉める音(クイック)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;

        /// <summary>[SM_SFX] ドアを閉める音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;

        /// <summary>[SM_SFX] ドアが脇きの音(早い)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_FAST = 1152056099;

        /// <summary>[SM_SFX] ドアが脇きの音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_SLOW = 351620461;

        /// <summary>[SM_SFX] ドアが脇きの音(ストップ)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CREAK_STOP = 1467963905;

        /// <summary>[SM_SFX] 鍵穴に鍵を差す音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_INSERT_KEY = 2719981345;

        /// <summary>[SM_SFX] ドアをノックする音(大)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_L = 1576580005;

        /// <summary>[SM_SFX] ドアをノックする音(中)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_M = 803933643;

        /// <summary>[SM_SFX] ドアをノックする音(小)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_KNOCK_S = 823571604;

        /// <summary>[SM_SFX] ノブを回しドアを開く音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;

        /// <summary>[SM_SFX] ドアを開く音(ロック解除音)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;

        /// <summary>[SM_SFX] ドアを開く音(クイック)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;

        /// <summary>[SM_SFX] ドアを開く音(ゆっくり)</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;

        /// <summary>[SM_SFX] 鍵穴から鍵を抜く音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;

        /// <summary>[SM_SFX] ノブから手を離す音(金属のこすれる音</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;

        /// <summary>
        /// [SM_SFX] ドアを閉じて施錠する音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音(脇鳴り)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音(脇鳴りロング)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
    }
}
