namespace app.AI.CommonGoal
{
    /// <summary>
    /// The kind of move handed to ThinkBase.getMoveToGoal. Each think maps it to its own mover;
    /// 0 gives its default one, which the common Goto order uses.
    /// </summary>
    public enum emMoveToCategory : uint
    {
        CommonOrderGoto = 0,
    }
}
