/*
 * Holds two active SM2270-prefixed Wwise trigger IDs. The region keeps two obsolete IDs whose
 * names lack that prefix, and these warn when referenced.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2270 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM2270_SE_SAFE_OPEN = 2344467422U;
        public const uint SND_MOT_SM2270_SE_SAFE_CLOSE = 3391202972U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// Neither obsolete value matches the active SAFE_OPEN or SAFE_CLOSE IDs above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387U;
        #endregion Wwise自動削除コメントアウト
    }
}
