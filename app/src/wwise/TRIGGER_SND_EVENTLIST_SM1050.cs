/*
 * Lists twenty-two door-related uint trigger IDs as constants, none of them Obsolete. Most of
 * these names recur with the same values in the other SM1050, SM1058 and SM1062 lists here. A
 * value changed in one list therefore stops matching its namesake elsewhere.
 */
namespace app.wwise
{
/// <summary>
/// Constants are inlined at each use site, so callers get the number itself rather than a link to
/// this field.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1050 : TRIGGER_BASE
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
    /// This is the only name here outside the SND_DF_SM_DOOR_ family. SM1050_1 and SM1050_UNIQUE
    /// share it at the same value, 288241954.
    /// </summary>
    public const uint SND_FSM_SM1050_SE_LVD_DOOR_RATTLE_LP = 288241954U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
}
}
