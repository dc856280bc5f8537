/*
 * Holds one uint trigger ID constant, and with nothing Obsolete here no System import is needed.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM2000 : TRIGGER_BASE
    {
        public const uint SND_DF_BGM_ELM_MIA_01 = 2133951711u;
    }
}
