/*
 * Holds a single uint trigger ID constant, visible only inside this assembly.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL_EVENT_COMMON : TRIGGER_BASE
    {
        public const uint SND_MOT_EVENT_CHP4_PL0000_SE_MOLD_OUT = 1075967136;
    }
}
