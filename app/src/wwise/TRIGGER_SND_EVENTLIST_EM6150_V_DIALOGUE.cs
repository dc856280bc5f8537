using System;

namespace app.wwise {
/// <summary>
/// Current lines are 0285 to 0290, 0300 and 0400; the neighbouring numbers 0301, 0302 and 0401 are
/// deprecated, so check the full number before using a line.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM6150_V_DIALOGUE : TRIGGER_BASE
{
    public const uint SND_MSG_C31_EM6150_0300 = 3985045612U;
    public const uint SND_MSG_C31_EM6150_0400 = 398467961U;
    public const uint SND_MSG_C31_EM6150_0285 = 4275739883U;
    public const uint SND_MSG_C31_EM6150_0286 = 730468023U;
    public const uint SND_MSG_C31_EM6150_0287 = 868857309U;
    public const uint SND_MSG_C31_EM6150_0288 = 3196007319U;
    public const uint SND_MSG_C31_EM6150_0289 = 2342537817U;
    public const uint SND_MSG_C31_EM6150_0290 = 399257384U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0155 = 997103788U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0165 = 2859463598U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0175 = 2142527816U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM6150_1000 = 2591923885U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0301 = 4037502382U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0302 = 1760503984U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C31_EM6150_0401 = 1080941607U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2500 = 2431674741U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2600 = 2958550274U;
}
}
