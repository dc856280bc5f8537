/*
 * Holds three active SM2326-prefixed Wwise trigger IDs. The obsolete region keeps unprefixed
 * counterparts of the same three names.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2326 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM2326_SHELF_SLIDE_A = 4167035726U;
        public const uint SND_MOT_SM2326_SHELF_GRAB = 1205788451U;
        public const uint SND_MOT_SM2326_SHELF_SLIDE_END = 2331929747U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// Each obsolete value differs from its SM2326-prefixed counterpart, so switching a
        /// reference between them changes the ID used and not only the name.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SHELF_SLIDE_A = 3843912804U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SHELF_GRAB = 2779515593U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SHELF_SLIDE_END = 2231547013U;
        #endregion Wwise自動削除コメントアウト
    }
}
