/*
 * Keeps only the general damage trigger live and shares its value, and its two obsolete insect
 * entries, with the other damage trigger classes.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5510_DMG : TRIGGER_BASE
{
    public const uint SND_DF_EM_DMG = 3123814198U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM_DMG_INSECT = 959727029U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_DMG_INSECT = 899254898U;
}
}
