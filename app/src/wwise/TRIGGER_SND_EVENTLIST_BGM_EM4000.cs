/*
 * Holds one uint trigger ID. The same value appears as an Obsolete member in
 * TRIGGER_SND_EVENTLIST_BGM_EM4100.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM4000 : TRIGGER_BASE
    {
        public const uint SND_MOT_ELM_MOLDED = 1816160845u;
    }
}
