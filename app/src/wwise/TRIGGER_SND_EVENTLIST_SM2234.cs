/*
 * Holds three active Wwise trigger IDs and, in the region, three obsolete ones that raise a
 * warning when referenced.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2234 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM2234_SE_DRAWER_WOOD_OPEN_AFTER_KEYPICK = 2921430714U;
        public const uint SND_FSM_SM2234_SE_KEYPICK_LOCK_INSERT_WOOD = 461277706U;
        public const uint SND_FSM_SM2234_SE_KEYPICK_LOCK_UNLOCK_WOOD = 3168814201U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// The obsolete IDs carry values different from the _WOOD constants above, so swapping a
        /// reference between them changes the ID used, not just the name.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2234_SE_DRAWER_OPEN_AFTER_KEYPICK = 3482726989U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2234_SE_KEYPICK_LOCK_INSERT = 3612327609U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2234_SE_KEYPICKLOCK_UNLOCK = 876520737U;
        #endregion Wwise自動削除コメントアウト
    }
}
