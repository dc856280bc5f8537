/*
 * Holds EM6000 effect triggers. The obsolete entry reorders the parts of the first live name but
 * holds a different value.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM6000_SE : TRIGGER_BASE
{
    public const uint SND_MOT_EM6000_C04F00_00_MVT_01 = 29849275U;
    public const uint SND_MOT_EM6000_C04F01_00_MVT_01 = 1505000269U;
    public const uint SND_MOT_EM6000_C04F01_00_MOLD_2CH = 346813169U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_C04F00_00_EM6000_MVT_01 = 3393287394U;
}
}
