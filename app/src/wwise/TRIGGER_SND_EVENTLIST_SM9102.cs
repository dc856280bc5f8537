/*
 * Lists SM9102 switchboard trigger IDs as uint constants; the effect-start and TEST_TRIG entries
 * are Obsolete, and the TEST_TRIG value recurs in the SM9071, SM9075 and SM9097 lists.
 */
using System;

namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9102 : TRIGGER_BASE
{
    public const uint SND_FSM_SM9102_SE_SWITCHBOARD_BATTERY_SET = 3982805379u;
    public const uint SND_FSM_SM9102_SE_SWITCHBOARD_EXPLOSION = 2196240761u;

    /// <summary>
    /// [Deprecated]
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint EFF_START_D680D12CAF364FA995D55FE6EBEEDCA7 = 1668848867u;

    /// <summary>
    /// [Deprecated]
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043u;
}
}
