/*
 * Selects a hash algorithm, numbered consecutively from CRC16 at 0 to RIPEMD320 at 12 without
 * gaps.
 */
namespace via {
    /// <summary>
    /// Hash Type.
    /// </summary>
    [via.attribute.NativeType()]
    public enum HashType {
        CRC16 = 0,
        CRC32 = 1,
        MD2 = 2,
        MD4 = 3,
        MD5 = 4,
        SHA1 = 5,
        SHA256 = 6,
        SHA384 = 7,
        SHA512 = 8,
        RIPEMD128 = 9,
        RIPEMD160 = 10,
        RIPEMD256 = 11,
        RIPEMD320 = 12,
    }
}
