namespace app.Em8500
{
    /// <summary>
    /// ThinkTableから出される思考パターン
    /// ThinkOrderSetと1対1対応
    /// </summary>
    public class Em8500ThinkOrderSet : app.AI.AIThinkOrderSet<ThinkOrder>
    {
    }
}
