/*
 * Gathers eleven active IDs: the rattle loop, shared with SM1050 and SM1050_1, and ten MOT door
 * sounds that appear in no other list here. It then keeps fifteen Obsolete names, made up of three
 * MOT IDs and twelve plain SND_DF_SM_DOOR_ IDs. The Obsolete door IDs carry the same values as the
 * active ones in SM1050_2.
 */
using System;

namespace app.wwise
{
/// <summary>
/// Constants are read through the class name; the class adds no behaviour to TRIGGER_BASE.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1050_UNIQUE : TRIGGER_BASE
{
    public const uint SND_FSM_SM1050_SE_LVD_DOOR_RATTLE_LP = 288241954U;
    /// <summary>
    /// Two active _BY_EM door IDs. The similarly worded Obsolete names below use different values,
    /// for example 719370212 here against 343120814.
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212U;
    public const uint SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740U;
    /// <summary>
    /// Eight PRESENTATION IDs, kept apart from the plain door IDs for the same actions. For
    /// example, CREAK_FAST is 605553527 here but 1152056099 as the plain ID.
    /// </summary>
    public const uint SND_MOT_SM1050_SE_DOOR_OPEN_KNOB_PRESENTATION = 637727124U;
    public const uint SND_MOT_SM1050_SE_DOOR_OPEN_SLOW_PRESENTATION = 625050454U;
    public const uint SND_MOT_SM1050_SE_DOOR_OPEN_QUICK_PRESENTATION = 1272844338U;
    public const uint SND_MOT_SM1050_SE_DOOR_CREAK_FAST_PRESENTATION = 605553527U;
    public const uint SND_MOT_SM1050_SE_DOOR_CREAK_SLOW_PRESENTATION = 2881403072U;
    public const uint SND_MOT_SM1050_SE_DOOR_CREAK_STOP_PRESENTATION = 3011648015U;
    public const uint SND_MOT_SM1050_SE_DOOR_CLOSE_NORMAL_PRESENTATION = 2472578048U;
    public const uint SND_MOT_SM1050_SE_DOOR_CLOSE_QUICK_PRESENTATION = 4038471376U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_KICK_OOPEN_BY_EM = 343120814U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_EM_OPEN_BY_EM = 348767405U;
    /// <summary>
    /// Same name and value as the Obsolete constant in SM1062.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM1062_SE_DOOR_EM_KICK_OPEN = 3156666877U;
    /// <summary>
    /// Every plain door ID from here on is Obsolete.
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
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
}
}
