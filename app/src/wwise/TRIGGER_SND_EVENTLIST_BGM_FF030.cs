/*
 * Holds one uint trigger ID constant for the FF030 music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_FF030 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_MIA_WAS_FOUND_BY_MARGE = 3145218831u;
    }
}
