/*
 * A single flag, Raw, at 1.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum BufferUavFlag : int
    {
        Raw = 1,
    }
}
