/*
 * Holds a single uint Wwise trigger ID, with no obsolete entries.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2235 : TRIGGER_BASE
    {
        public const uint SND_GN_SM_SE_FAN_OPERATION_NOISE_LP = 1803026979U;
    }
}
