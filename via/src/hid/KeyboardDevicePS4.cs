/*
 * KeyboardDevice subclass that adds no members.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public class KeyboardDevicePS4 : KeyboardDevice
    {
    }
}
