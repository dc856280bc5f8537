/*
 * Three-state summer time value. Unknown is 0, so an unset value reads as Unknown rather than
 * StandardTime.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     夏時間状態
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemServiceSummerTimeStatus : int
    {
        Unknown = 0,
        StandardTime = 1,
        SummerTime = 2,
    }
} // namespace via
