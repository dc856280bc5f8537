/*
 * Holds six fixed uint trigger IDs as compile-time constants. Four of them are Obsolete, so any
 * use of them builds with a warning rather than an error, because no error flag is passed to the
 * attribute.
 */
using System;

namespace app.wwise
{
internal class TRIGGER_SND_EVENTLIST_SM0968 : TRIGGER_BASE
{
    public const uint EFF_START_9AFEB6AAA30F4AED80053E56D8A1C54D = 2081799993U;
    public const uint SND_AUTO_SM0968_SE_MVMT = 3863572083U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_FSM_SM0968_SE_MVMT_LP = 4259793872U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_GN_SM0968_SE_MVMT_LP = 3482176044U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_GN_SM0968_SE_MVMT = 3117838232U;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043U;
}
}
