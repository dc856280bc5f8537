/*
 * Holds one uint trigger ID constant for the SAFEROOM music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_SAFEROOM : TRIGGER_BASE
    {
        public const uint SND_GN_BGM_SAFEROOM = 2944211432u;
    }
}
