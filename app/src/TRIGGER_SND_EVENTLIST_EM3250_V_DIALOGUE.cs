/*
 * Gives names to unsigned 32-bit constants in an internal class derived from TRIGGER_BASE: eight
 * live entries followed by sixteen marked [Obsolete]. The obsolete ones still compile to their
 * literal values but raise a warning at each use.
 */
namespace app {
namespace wwise {
using System;
using via.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3250_V_DIALOGUE : TRIGGER_BASE
{
    public const uint SND_MSG_C31_EM3250_0010 = 500218238;

    public const uint SND_MSG_C33_EM3250_0100 = 3923063024;

    public const uint SND_MSG_C34_EM3250_0200 = 386689882;

    public const uint SND_MSG_F40_EM3250_0300 = 2841874928;

    public const uint SND_MSG_C34_EM3250_0400 = 4286026370;

    public const uint SND_MSG_C43_EM3250_1100 = 137521775;

    /// <summary>
    /// C34_0201 and F40_0355 come after entries with higher numbers, so declarations are not in
    /// numeric order.
    /// </summary>
    public const uint SND_MSG_C34_EM3250_0201 = 353848157;

    public const uint SND_MSG_F40_EM3250_0355 = 1301628200;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0100 = 2447607812;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0110 = 421253005;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0120 = 1766246915;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0130 = 2285937775;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0140 = 883371642;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0150 = 550502286;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0160 = 2860701140;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3250_0170 = 3282404900;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM3250_0246 = 3918929724;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3250_0120 = 1353348149;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C35_EM3250_1000 = 4191301919;

    /// <summary>
    /// C34_0100 is obsolete while C34_0200, 0201 and 0400 above stay live. Likewise C33_0120 is
    /// obsolete while C33_0100 stays live.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C34_EM3250_0100 = 3386015107;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C34_EM3250_0820 = 4141002925;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C34_EM3250_0090 = 780848840;

    /// <summary>
    /// Same names and values as the last two constants of the EM3150 dialogue class.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2500 = 2431674741;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2600 = 2958550274;
}
}
}
