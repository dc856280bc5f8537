/*
 * Declares EM5510 sound effect and insect generator trigger IDs as constants.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5510_SE : TRIGGER_BASE
{
    public const uint SND_DF_EM5510_SE_DMG_HIT = 69577044U;
    public const uint SND_DF_EM5510_SE_MVMT_ACTIVE = 2376254806U;
    public const uint SND_DF_STOP_EM5510_SE_MVMT_ACTIVE = 1847063466U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM5510_SE_DESTROYED = 1528591344U;
    /// <summary>
    /// The Obsolete attribute above applies only to the declaration directly after it, so this line
    /// and the next stay live.
    /// </summary>
    public const uint SND_DF_EM_SE_INSECT_GENERATOR_DESTROYED = 3740465712U;
    public const uint SND_DF_EM_SE_INSECT_GENERATOR_DEATH = 1980326898U;
}
}
