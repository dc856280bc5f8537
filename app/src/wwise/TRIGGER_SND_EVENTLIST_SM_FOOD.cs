/*
 * Eight uint trigger IDs, one per searched food or tableware item, each a suffixed form of the
 * detail-search name.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM_FOOD : TRIGGER_BASE
    {
        /// <summary>
        /// These values differ from the unsuffixed SND_DF_SM_SE_INTERACT_DETAIL_SERACH in SM9338,
        /// so each suffix selects a distinct ID.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_BADFOOD = 3037742479;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_BEERBOTTLE = 3970225906;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_CAKE = 2560989686;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_DISH = 1074844993;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_GRINDER = 663047836;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_POT = 2898876700;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_SUGARPOT = 3729478447;
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_WINEBATTLE = 245350851;
    }
}
