/*
 * Holds EM5540 sound effect trigger IDs, repeated unchanged in the EM5552 class, plus obsolete
 * entries flagged with the System Obsolete attribute.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5540_SE : TRIGGER_BASE
{
    /// <summary>
    /// The live MVMT_WRIGGLING pair and the obsolete plain WRIGGLING pair below hold different
    /// values, as do the live DIE and the obsolete KILLED.
    /// </summary>
    public const uint SND_DF_EM5540_SE_MVMT_WRIGGLING = 1428153089U;
    public const uint SND_DF_STOP_EM5540_SE_MVMT_WRIGGLING = 4231811809U;
    public const uint SND_DF_EM5540_SE_DIE = 3796446532U;
    public const uint SND_DF_EM5540_SE_ATK_CLINGLING = 1494976204U;
    public const uint SND_DF_STOP_EM5540_SE_ATK_CLINGLING = 1830810858U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM5540_SE_KILLED = 2987660455U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM5540_SE_WRIGGLING = 2985845076U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_STOP_EM5540_SE_WRIGGLING = 3765977374U;
}
}
