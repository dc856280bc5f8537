namespace app.wwise
{

/// <summary>
/// Lift open/close and winch triggers; the ten-digit numbers in the summaries are not the constant
/// values.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9098 : TRIGGER_BASE
{
    /// <summary>
    /// ・RE6 エレベーター開閉装置_開音
    /// 5100081054
    /// </summary>
    public const uint SND_MOT_SM9098_OPEN = 2872842858u;

    /// <summary>
    /// ・RE6 エレベーター開閉装置_閉音
    /// 5100081061
    /// </summary>
    public const uint SND_MOT_SM9098_CLOSE = 1731386323u;
    /// <summary>
    /// ・LE5 ワイヤーエレベーター_SM9099_RE6 0801 書き出し不要
    /// 5100081092
    /// </summary>
    public const uint SND_MOT_SM9099_WINCH_MOVE = 2771219498u;
}
}
