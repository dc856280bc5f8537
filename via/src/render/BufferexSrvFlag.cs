/*
 * A single flag, Raw, at 1, the same value as in BufferUavFlag.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum BufferexSrvFlag : int
    {
        Raw = 1,
    }
}
