/*
 * Four uint trigger IDs. The collide value matches the obsolete one in SM9327 but is not marked
 * obsolete here.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9344 : TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640;
        public const uint SND_FSM_SM9344_SE_DOLL_DROP_LVD = 2501072897;
    }
}
