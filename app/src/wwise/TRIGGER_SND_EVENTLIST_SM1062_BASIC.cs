/*
 * Repeats the SM1058_BASIC list in the same order and with the same values. It declares eleven
 * door actions at POSITION_A and POSITION_B, twenty-two constants in all, none Obsolete.
 */
namespace app.wwise
{
/// <summary>
/// Each constant is a separate literal, so changing one here leaves SM1058_BASIC and the SM1050
/// BASIC lists unchanged, and the sets can drift apart.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1062_BASIC : TRIGGER_BASE
{
    /// <summary>
    /// Position A run. For example, AUTO_CLOSE is 746160406 here against 3202476789 as the plain ID
    /// in SM1062.
    /// </summary>
    public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329U;
    /// <summary>
    /// Position B run, in the same order; AUTO_CLOSE here is 49093945.
    /// </summary>
    public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546U;
}
}
