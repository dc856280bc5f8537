/*
 * Holds one uint trigger ID as an internal constant.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EVENT_E3_WP0020_TGS_SE : TRIGGER_BASE
    {
        
        public const uint SND_MOT_TGS_WP0020 = 2382536142U;
    }
}
