/*
 * Buttons and wheel directions each take one bit, so values can be OR-ed into a mask.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public enum MouseButton
    {
        L = 1,
        R = 2,
        C = 4,
        UP = 8,
        DOWN = 16, // 0x00000010
    }
}
