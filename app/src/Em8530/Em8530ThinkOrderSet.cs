using via;
using app.AI;

namespace app.Em8530
{
    /// <summary>
    /// [002]目標入力情報設定
    /// </summary>
    public class Em8530ThinkOrderSet : AIThinkOrderSet<ThinkOrder> { }
}
