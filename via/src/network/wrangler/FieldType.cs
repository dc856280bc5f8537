/*
 * Field kinds from UnicodeString at 0 to IPv6 at 19. With no Undefined member at 0,
 * default(FieldType) reads as UnicodeString.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum FieldType : int {
        UnicodeString = 0,
        Int8,
        UInt8,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Float,
        Double,
        Boolean,
        Binary,
        GUID,
        Pointer,
        FILETIME,
        SYSTEMTIME,
        CountedUnicodeString,
        IPv4,
        IPv6,
    }
}
