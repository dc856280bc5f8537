/*
 * Unknown is 65535, not 0, so default(SystemServiceSkuFlag) is Default. Compare values with ==.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     SKUのフラグ
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemServiceSkuFlag : int
    {
        Unknown = 65535,
        Default = 0,
        Trial = 1,
        Full = 3,
    }
} // namespace via
