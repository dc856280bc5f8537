/*
 * Holds ten generic door trigger IDs with no A/B suffix. Nine of them match values in SM2255.
 * SND_DF_SM_DOOR_AUTO_CLOSE_SOFT appears elsewhere only in SM2328_BASIC's obsolete region.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2328 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
        /// <summary>
        /// All ten values here are repeated, marked obsolete, in SM2328_BASIC.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
    }
}
