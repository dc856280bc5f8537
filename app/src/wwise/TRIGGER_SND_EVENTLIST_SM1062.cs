/*
 * Keeps eleven active door IDs at the same values as in SM1050_2, which additionally has
 * CLOSE_LOCK active. It marks fourteen other IDs Obsolete, among them the key, knock, quick and
 * release-knob IDs that SM1058 still has active. Code using those names through this class builds
 * with warnings but sends the same numbers as before.
 */
using System;

namespace app.wwise
{
/// <summary>
/// Constants only; the class is read by name and needs no instance.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM1062 : TRIGGER_BASE
{
    public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
    public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
    public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
    public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
    public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
    public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
    public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379U;
    /// <summary>
    /// Obsolete tail. Ten of these values match plain door IDs in SM1058, and the other four are
    /// MOT kick IDs.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM1062_SE_DOOR_EM_KICK_OPEN = 3156666877U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM1062_SE_DOOR_KICK_OPEN_CREAK_FAST = 455893477U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
    /// <summary>
    /// The SM-wide kick ID differs from the SM1062 one above (1607132289 against 3156666877), so
    /// swapping the names changes the ID.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_EM_KICK_OPEN = 1607132289U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_CREAK_FAST = 1729766045U;
}
}
