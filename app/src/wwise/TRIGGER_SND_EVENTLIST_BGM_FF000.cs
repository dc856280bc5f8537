/*
 * Holds one uint trigger ID constant for the FF000 music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_FF000 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_ANDRE_IS_DEAD = 845829253u;
    }
}
