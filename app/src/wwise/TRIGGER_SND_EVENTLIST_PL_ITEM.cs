/*
 * Holds uint trigger IDs named for the SM0081 bottle and ANTICEPTIC_SOLUTION item actions in one
 * internal class.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL_ITEM : TRIGGER_BASE
    {
        public const uint SND_MOT_PL_SE_ITEM_SM0081_BOTTLE = 689652737;
        public const uint SND_MOT_PL_SE_ITEM_ANTICEPTIC_SOLUTION_APPLY_LEG_LONG = 1531792440;
        public const uint SND_AUTO_PL_SE_ITEM_ANTICEPTIC_SOLUTION_PUT = 3736384547;
        public const uint SND_AUTO_PL_SE_ITEM_ANTICEPTIC_SOLUTION_SHAKE = 2583361364;
        public const uint SND_MOT_PL_SE_ITEM_ANTICEPTIC_SOLUTION_APPLY_LEG_SHORT = 1030546020;

        /// <summary>
        /// The obsolete PL0000-named bottle ID has a different value from the current one above:
        /// 295207509 against 689652737.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL0000_SE_ITEM_SM0081_BOTTLE = 295207509;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
