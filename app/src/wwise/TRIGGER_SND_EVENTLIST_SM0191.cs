/*
 * Holds four trigger IDs whose names say SM0001 although the class name says SM0191; callers go by
 * the constant names.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0191 : TRIGGER_BASE
    {
        
        public const uint SND_MOT_E3_SM0001_OPEN_SLOW = 1197518992U;
        
        public const uint SND_MOT_E3_SM0001_CREAK_SLOW = 3156875967U;
        
        public const uint SND_MOT_E3_SM0001_CLOSE_SLOW = 1316216133U;
        
        public const uint SND_MOT_E3_SM0001_CREAK_STOP = 2530468254U;
    }
}
