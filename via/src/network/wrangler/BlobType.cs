/*
 * Blob kinds: Unknown 0, then String, GUID, the 32- and 64-bit integers, and Float at 7.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum BlobType : int {
        Unknown = 0,
        String,
        GUID,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Float,
    }
}
