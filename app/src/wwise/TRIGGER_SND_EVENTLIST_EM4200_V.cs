/*
 * Holds unsigned 32-bit sound trigger IDs as compile-time constants. The class keeps no state and
 * runs no code; callers only read the values by name.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM4200_V : TRIGGER_BASE
{
    public const uint SND_MOT_EM4000_V_IDLE_BREATH = 954573060U;
    public const uint SND_MOT_EM4000_V_ATK_BITE_START = 201367272U;
    public const uint SND_MOT_EM4000_V_ATK_S = 1898079666U;
    public const uint SND_MOT_EM4000_V_ATK_S_OMEN = 3050214513U;
    public const uint SND_MOT_EM4000_V_ATK_BITE_PL = 1124790876U;
    public const uint SND_MOT_EM4000_V_DMG_S = 3268786621U;
    public const uint SND_MOT_EM4000_V_DMG_L = 4133716995U;
    public const uint SND_MOT_EM4000_V_DMG_BREATH = 3100006642U;
    public const uint SND_MOT_EM4000_V_THREAT = 224250777U;
    public const uint SND_MOT_EM4000_V_DMG_STRUGGLE = 4237077832U;
    public const uint SND_MOT_EM4000_V_THROAT_BREATH = 2505876734U;
    /// <summary>
    /// This is the only live constant with EM4200 in its name; the others above use EM4000. Any
    /// reference to the obsolete entry below compiles with a warning.
    /// </summary>
    public const uint SND_MOT_EM4200_V_ATK_BITE_PL = 239203287U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM4000_V_ATK_SCRATCH = 3182801482U;
}
}
