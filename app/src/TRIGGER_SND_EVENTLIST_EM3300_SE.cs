/*
 * Names a single uint constant in an internal class derived from TRIGGER_BASE.
 */
namespace app {
namespace wwise {
using via.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3300_SE : TRIGGER_BASE
{
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877;
}
}
}
