/*
 * Slots for SystemService.getApplicationParameter: Index0 to Index7 are 0 to 7, and Max (8) is the
 * slot count, so loops run while index < Max.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     アプリケーションパラメータのインデックス
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemServiceAppParamIndex : int
    {
        Index0 = 0,
        Index1 = 1,
        Index2 = 2,
        Index3 = 3,
        Index4 = 4,
        Index5 = 5,
        Index6 = 6,
        Index7 = 7,
        Max = 8,
    }
} // namespace via
