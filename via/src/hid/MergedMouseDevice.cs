/*
 * MouseDevice subclass that declares nothing of its own.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public class MergedMouseDevice : MouseDevice
    {
    }
}
