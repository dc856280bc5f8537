/*
 * Carries thirteen of the SM1050 list's constants, each at the same value and none Obsolete. It
 * leaves out the key, knock, quick, slow-close and release-knob IDs.
 */
namespace app.wwise
{
internal class TRIGGER_SND_EVENTLIST_SM1050_1 : TRIGGER_BASE
{
    public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
    public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
    /// <summary>
    /// This constant is still active here, while the SM1050_2 list marks the same value Obsolete.
    /// </summary>
    public const uint SND_FSM_SM1050_SE_LVD_DOOR_RATTLE_LP = 288241954U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
}
}
