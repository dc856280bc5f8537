using via;
using app.AI;

namespace app.Em8530
{
    /// <summary>
    /// [004]思考状態設定
    /// </summary>

    public class Em8530ThinkStateSet : AIThinkStateSet<ThinkState> { }
}
