/*
 * Reuses the five live EM5540 effect names and values unchanged, so both classes resolve to
 * identical triggers.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5552_SE : TRIGGER_BASE
{
    public const uint SND_DF_EM5540_SE_MVMT_WRIGGLING = 1428153089U;
    public const uint SND_DF_STOP_EM5540_SE_MVMT_WRIGGLING = 4231811809U;
    public const uint SND_DF_EM5540_SE_DIE = 3796446532U;
    public const uint SND_DF_EM5540_SE_ATK_CLINGLING = 1494976204U;
    public const uint SND_DF_STOP_EM5540_SE_ATK_CLINGLING = 1830810858U;
}
}
