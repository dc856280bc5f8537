/*
 * Holds three active Wwise trigger IDs and one obsolete ID.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2272 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM2272_SE_PUZZLE_GIMMICK_CLOSE = 3287039645U;
        public const uint SND_MOT_SM2272_SE_PUZZLE_GIMMICK_OPEN = 2656663024U;
        public const uint SND_DF_SM_PUZZLE_GIMMICK_ROTATE = 392307185U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// This obsolete ROTATE-named ID has a different value from the active one above, so the
        /// two are not interchangeable.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_PUXZZLE_GIMMICK_ROTATE = 2865549914U;
        #endregion Wwise自動削除コメントアウト
    }
}
