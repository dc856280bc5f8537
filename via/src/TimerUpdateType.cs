#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     タイマーの更新方法
    /// </summary>
    [via.attribute.NativeType]
    public enum TimerUpdateType : int
    {
        /// <summary>
        /// AutoGame and AutoOs advance a timer automatically from different clocks; with Manual the
        /// caller must advance it.
        /// </summary>
        AutoGame = 0,
        AutoOs = 1,
        Manual = 2,
    }
} // namespace via
