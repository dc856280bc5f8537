/*
 * Holds one uint trigger ID constant for the FF050 music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_FF050 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_GOODBYE_ALAN = 147955301u;
    }
}
