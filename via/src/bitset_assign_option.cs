/*
 * Two-member enum, bits 0 and pos 1, so its default value is bits.
 */
#pragma warning disable 0109 

namespace via
{
    [via.attribute.NativeType]
    public enum bitset_assign_option : int
    {
        bits = 0,
        pos = 1,
    }
}
