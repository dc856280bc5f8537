/*
 * Values of SystemService.SystemUiOverlaidStatus. Unknown is 0, so a default-initialized value
 * reads as Unknown.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     ネイティブUIオーバーレイ状態
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemServiceNativeUiOverlaidStatus : int
    {
        Unknown = 0,
        NoOverlaid = 1,
        Overlaid = 2,
        ENABLED = 3,
    }
} // namespace via
