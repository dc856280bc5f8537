using System;

namespace app.wwise {
/// <summary>
/// Only two dialogue lines are current; every other line in this class is flagged for removal, and
/// their numbers do not follow the order of declaration.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM6050_V_DIALOGUE : TRIGGER_BASE
{
    public const uint SND_MSG_F50_EM6050_0500 = 2810713673U;
    public const uint SND_MSG_F50_EM6050_0800 = 1689285346U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0540 = 2103943143U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0640 = 2070110547U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0629 = 476749079U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0651 = 2417966889U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0652 = 514192798U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0653 = 1982791048U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0650 = 1774447193U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0590 = 2029920685U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0555 = 1385948428U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0591 = 2157936055U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0592 = 896235478U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0535 = 3701107842U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0550 = 951365602U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F50_EM6050_0560 = 1919640931U;
}
}
