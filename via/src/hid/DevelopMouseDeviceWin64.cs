/*
 * MouseDeviceWin64 subclass that adds no members.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public class DevelopMouseDeviceWin64 : MouseDeviceWin64
    {
    }
}
