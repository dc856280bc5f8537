/*
 * Names three modifier keys by integer code, with None as zero.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public enum KeyboardSpecialKey
    {
        None = 0,
        Shift = 16, // 0x00000010
        Control = 17, // 0x00000011
        Menu = 18, // 0x00000012
    }
}
