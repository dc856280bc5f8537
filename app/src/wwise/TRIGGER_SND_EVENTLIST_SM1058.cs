/*
 * Lists twenty SND_DF_SM_DOOR_ IDs that match SM1050 value for value, except that AUTO_CLOSE_SOFT
 * and the rattle loop are absent. It adds one MOT creak ID. Nothing here is Obsolete, so System is
 * not imported.
 */
namespace app.wwise
{
/// <summary>
/// Static constants only; callers name the class to pick this set.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1058 : TRIGGER_BASE
{
    public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
    public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
    public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
    public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
    public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
    public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
    public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
    public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
    public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
    public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
    public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
    /// <summary>
    /// A MOT creak ID distinct from SND_DF_SM_DOOR_CREAK_FAST above (1748177200 against
    /// 1152056099), so the two are not interchangeable.
    /// </summary>
    public const uint SND_MOT_SM0001_SE_DOOR_CREAK_FAST = 1748177200U;
}
}
