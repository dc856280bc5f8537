/*
 * Pairs each of eleven door actions with a POSITION_A and a POSITION_B constant, each with its own
 * value. It also keeps the thirteen plain SM1050_1 IDs below as Obsolete, at their old values.
 * Code that still names a plain ID builds with a warning and sends the old number. Switching that
 * code to an A or B name changes the number sent. The A and B sets match the other BASIC lists
 * value for value.
 */
using System;

namespace app.wwise
{
/// <summary>
/// Constants belong to the type, so they are read by type name with no instance, as in
/// TRIGGER_SND_EVENTLIST_SM1050_1_BASIC.SND_DF_SM_DOOR_LOCKED_POSITION_A.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1050_1_BASIC : TRIGGER_BASE
{
    /// <summary>
    /// Position A run, with one ID per door action. CLOSE_LOCK and the rattle loop have no
    /// positional form.
    /// </summary>
    public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343U;
    /// <summary>
    /// Position B run, in the same order as A. For example, LOCKED is 1521819894 at A and 16373081
    /// at B, so each position sends its own number.
    /// </summary>
    public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781U;
    /// <summary>
    /// From here on, every constant repeats the SM1050_1 value under the plain name and is
    /// Obsolete.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_FSM_SM1050_SE_LVD_DOOR_RATTLE_LP = 288241954U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
}
}
