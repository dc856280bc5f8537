/*
 * Three numbered collide trigger IDs, plus one unsuffixed ID marked obsolete.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9327 : TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S_0 = 1126312710;
        public const uint SND_PHY_SM_SE_COLLIDE_S_1 = 4065452295;
        public const uint SND_PHY_SM_SE_COLLIDE_S_2 = 2262717774;
        /// <summary>
        /// Referencing this compiles with a warning carrying the removal notice. SM9344 and SM9353
        /// declare the same value without the mark.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
    }
}
