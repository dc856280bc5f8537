/*
 * Declares crawling trigger IDs, each with a STOP_ counterpart under its own value. It also has an
 * obsolete movement entry and a TEST_TRIG whose value matches the same-named constant in other
 * trigger classes.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5600_SE : TRIGGER_BASE
{
    public const uint SND_MOT_EM5600_SE_CRAWLING = 2400333302U;
    public const uint SND_MOT_STOP_EM5600_SE_CRAWLING = 3354829722U;
    public const uint SND_MOT_EM5600_SE_CRAWLING_NEAR = 1725911748U;
    public const uint SND_MOT_STOP_EM5600_SE_CRAWLING_NEAR = 4121340466U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5600_SE_MVMT = 3284708434U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043U;
}
}
