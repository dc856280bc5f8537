/*
 * serialize takes buf_ptr as a ref to one byte, plus a uint buffer size, and returns an int.
 */
namespace via.network.utility
{
    [via.attribute.NativeType]
    public interface ISerializable {
        int serialize(ref byte buf_ptr, uint buf_size);
    }
}
