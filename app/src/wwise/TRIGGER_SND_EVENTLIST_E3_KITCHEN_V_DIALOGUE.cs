/*
 * Holds five uint trigger IDs as internal constants; the _01 to _05 suffixes follow no order in
 * the values, so callers must use each constant exactly as written.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_KITCHEN_V_DIALOGUE : TRIGGER_BASE
    {
        
        public const uint SND_CLIP_E3_EM2000_V_BREATH_01 = 2598644834U;
        
        public const uint SND_CLIP_E3_EM2000_V_BREATH_02 = 345425260U;
        
        public const uint SND_CLIP_E3_EM2000_V_BREATH_03 = 3071734702U;
        
        public const uint SND_CLIP_E3_EM2000_V_BREATH_04 = 835563288U;
        
        public const uint SND_CLIP_E3_EM2000_V_BREATH_05 = 365795570U;
    }
}
