#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     時刻形式
    /// </summary>
    [via.attribute.NativeType]
    public enum TimeFormat : int
    {
        H12 = 0,
        H24 = 1,
        Max = 2,
        /// <summary>
        /// Unknown shares value 2 with Max, so the two cannot be told apart once converted.
        /// </summary>
        Unknown = Max,
    }
} // namespace via
