/*
 * Defines EM5520 sound effect trigger IDs as compile-time constants. The swarming, clinging and
 * flying entries each have a STOP_ name with a value of its own.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5520_SE : TRIGGER_BASE
{
    public const uint SND_DF_EM5520_SE_SWARMING_LP = 1640472812U;
    public const uint SND_DF_STOP_EM5520_SE_SWARMING_LP = 4205686937U;
    public const uint SND_DF_EM5520_SE_ATK_CLINGLING = 4271555642U;
    public const uint SND_DF_STOP_EM5520_SE_ATK_CLINGLING = 2897037160U;
    /// <summary>
    /// DIE is the live death entry. The obsolete KILLED entry below holds a different value, and
    /// any reference to it warns at compile time.
    /// </summary>
    public const uint SND_DF_EM5520_SE_DIE = 1735652092U;
    public const uint SND_DF_EM5520_SE_DMG_COVERED_WITH_FLAME = 132132333U;
    public const uint SND_DF_EM5520_SE_MVMT_FLYING = 1268197211U;
    public const uint SND_DF_STOP_EM5520_SE_MVMT_FLYING = 2976264964U;
    public const uint SND_DF_EM5520_SE_MVT_APPEAR = 32466695U;
    public const uint SND_DF_EM5520_SE_MVT_DMG = 2624710612U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM5520_SE_KILLED = 3699557325U;
}
}
