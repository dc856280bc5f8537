/*
 * Carries the same damage trigger names and values as the EM5400 and EM5520 damage classes,
 * including the two obsolete insect entries. Nothing links the copies.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5540_DMG : TRIGGER_BASE
{
    public const uint SND_DF_EM_DMG = 3123814198U;
    public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202U;
    public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM_DMG_INSECT = 959727029U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_DMG_INSECT = 899254898U;
}
}
