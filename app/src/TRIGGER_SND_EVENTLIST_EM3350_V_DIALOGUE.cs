/*
 * Names four uint constants in an internal class derived from TRIGGER_BASE. None is obsolete, so
 * no System import is needed.
 */
namespace app {
namespace wwise {
using via.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3350_V_DIALOGUE : TRIGGER_BASE
{
    public const uint SND_MSG_C31_EM3350_0010 = 1583778775;

    public const uint SND_MSG_C41_EM3350_1195 = 2310641184;

    public const uint SND_MSG_C41_EM3350_1200 = 1126565615;

    public const uint SND_MSG_C41_EM3350_1205 = 2278302900;
}
}
}
