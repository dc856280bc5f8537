/*
 * Holds one named sound trigger ID as a compile-time constant, with no state or code.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5100_SE : TRIGGER_BASE
{
    public const uint SND_MOT_EM5100_SE_BATS_FLOCK = 2636896082U;
}
}
