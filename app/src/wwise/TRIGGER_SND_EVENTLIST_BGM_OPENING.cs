/*
 * Holds one uint trigger ID constant for the OPENING music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_OPENING : TRIGGER_BASE
    {
        public const uint SND_DF_BGM_COLLAPSE_THE_SHIP = 22462984u;
    }
}
