
/*
 * Holds three uint trigger IDs; two carry SM1581 in their names yet are reached only through this
 * class's name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2448 : TRIGGER_BASE
    {
        /// <summary>
        /// [SM1581] COMMON_ADD_MOLDを使用し、SM1581_LOCKER_SLIGHTLY_OPENの修正と併せて更新
        /// [SM1581]_Locker_SLIGHTLY_OPEN_Start
        /// </summary>
        public const uint
            SND_MOT_SM1581_SE_LOCKER_SLIGHTLY_OPEN = 1093543433;

        /// <summary>[SM2448_VOL0.5] 再生時の音鳴らしすぎ対応用 / COMMON_ADD_MOLDを使用し、修正_2024/12/02</summary>
        public const uint
            SND_MOT_STOP_SM2448_SE_COMMON_ADD_MOLD = 2727411381;

        /// <summary>
        /// Obsolete without an error flag: uses still compile, only with a warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_SM1581_SE_LOCKER_SLIGHTLY_OPEN_END = 654693900;
    }
}
