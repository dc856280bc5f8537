/*
 * Lists uint Wwise trigger IDs as compile-time constants, with the active IDs first. The region at
 * the end holds four more IDs marked with System.Obsolete. Those still compile to their values but
 * raise a warning wherever they are referenced.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2209 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_BREAK = 2588460047U;
        /// <summary>
        /// The seven PARTS_COLLIDE_S IDs numbered 00 to 06 are active, and 07 to 10 are obsolete
        /// below, so a new reference should stay within 00 to 06 to avoid the warning.
        /// </summary>
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_00 = 3615944094U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_01 = 3310469699U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_02 = 3747113100U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_03 = 1678849911U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_04 = 1289720966U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_05 = 312231493U;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_06 = 3330298088U;
        /// <summary>
        /// These three values match same-named constants in SM2240, so both classes give the same
        /// ID for them, and a change in one leaves the other on the old value.
        /// </summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794U;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640U;

        #region Wwise自動削除コメントアウト
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_07 = 1541555690U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_08 = 3159358946U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_09 = 3756346639U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_10 = 2447970955U;
        #endregion Wwise自動削除コメントアウト
    }
}
