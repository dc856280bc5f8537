/*
 * Sequence track that marks a directional-delay cancel. IsValid holds whenever RequestId differs
 * from -1.
 */
using via;
using via.attribute;

namespace app.SequenceTrackObject
{
public class PlayerHandLightDirectionalDelayCanceller : SequenceController.TrackObject
{
    /// <summary>
    /// リクエストID
    /// </summary>
    [DescriptionAttribute("リクエストID - 有効値：ゼロ以上")]
    public int RequestId = InvalidRequestId;

    /// <summary>
    /// リクエストIDの無効値
    /// </summary>
    [HideAttribute]
    public const int InvalidRequestId = -1;

    /// <summary>
    /// 有効判定
    /// </summary>
    public bool IsValid => (RequestId != InvalidRequestId);

    /// <summary>
    /// 初期化処理
    /// </summary>
    protected override void onInitialize()
    {
        // Resetting to the invalid id makes a freshly initialized track leave the delay active.
        RequestId = InvalidRequestId;
    }
}
}
