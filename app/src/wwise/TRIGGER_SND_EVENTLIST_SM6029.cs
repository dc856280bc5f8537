
/*
 * Provides twenty live uint trigger IDs for generic door actions at SM6029, from locked attempts
 * and knocks to key handling, creaks and automatic closing. Each name and value equals its
 * counterpart in TRIGGER_SND_EVENTLIST_SM6022, which also keeps one extra Obsolete member absent
 * here. Each also matches the Obsolete copies in TRIGGER_SND_EVENTLIST_SM6029_UNIQUE.
 */
namespace app.wwise
{
    /// <summary>
    /// No member here is marked Obsolete and no two share a value. Moving a caller from
    /// TRIGGER_SND_EVENTLIST_SM6029_UNIQUE to this class by name therefore keeps every ID it sends
    /// while dropping the warnings. As const fields they need no instance, and their values are
    /// copied into each caller at build time, so a change here takes effect only once callers are
    /// rebuilt.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM6029 : TRIGGER_BASE
    {
        /// <summary>[SM_SFX] ドアが錠で施錠され開かない音</summary>
        public const uint
            SND_DF_SM_DOOR_LOCKED = 1944120582;

        /// <summary>[SM_SFX] ドアを閉める音(クイック)</summary>
        public const uint
            SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;

        /// <summary>[SM_SFX] ドアを閉める音(ゆっくり)</summary>
        public const uint
            SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;

        /// <summary>[SM_SFX] ドアが脇きの音(早い)</summary>
        public const uint
            SND_DF_SM_DOOR_CREAK_FAST = 1152056099;

        /// <summary>[SM_SFX] ドアが脇きの音(ゆっくり)</summary>
        public const uint
            SND_DF_SM_DOOR_CREAK_SLOW = 351620461;

        /// <summary>[SM_SFX] ドアが脇きの音(ストップ)</summary>
        public const uint
            SND_DF_SM_DOOR_CREAK_STOP = 1467963905;

        /// <summary>[SM_SFX] 鍵穴に鍵を差す音</summary>
        public const uint
            SND_DF_SM_DOOR_INSERT_KEY = 2719981345;

        /// <summary>[SM_SFX] ドアをノックする音(大)</summary>
        public const uint
            SND_DF_SM_DOOR_KNOCK_L = 1576580005;

        /// <summary>[SM_SFX] ドアをノックする音(中)</summary>
        public const uint
            SND_DF_SM_DOOR_KNOCK_M = 803933643;

        /// <summary>[SM_SFX] ドアをノックする音(小)</summary>
        public const uint
            SND_DF_SM_DOOR_KNOCK_S = 823571604;

        /// <summary>[SM_SFX] ノブを回しドアを開く音</summary>
        public const uint
            SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;

        /// <summary>[SM_SFX] ドアを開く音(ロック解除音)</summary>
        public const uint
            SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;

        /// <summary>[SM_SFX] ドアを開く音(クイック)</summary>
        public const uint
            SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;

        /// <summary>[SM_SFX] ドアを開く音(ゆっくり)</summary>
        public const uint
            SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;

        /// <summary>[SM_SFX] 鍵穴から鍵を抜く音</summary>
        public const uint
            SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;

        /// <summary>[SM_SFX] ノブから手を離す音(金属のこすれる音</summary>
        public const uint
            SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;

        /// <summary>
        /// [SM_SFX] ドアを閉じて施錠する音
        /// </summary>
        public const uint
            SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音(脇鳴り)
        /// </summary>
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音(脇鳴りロング)
        /// </summary>
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;

        /// <summary>
        /// [SM_SFX] ドアが閉まる音
        /// </summary>
        public const uint
            SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
    }
}
