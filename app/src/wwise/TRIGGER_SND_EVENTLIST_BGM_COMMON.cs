/*
 * Holds two uint trigger ID constants for the COMMON music list, each read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_COMMON : TRIGGER_BASE
    {
        public const uint SND_MOT_SHOTGUN_GET = 2496238955u;

        public const uint SND_MOT_SHOTGUN_HOLD = 834392627u;
    }
}
