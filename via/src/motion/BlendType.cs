/*
 * Four blend types, numbered implicitly from 0 for Normal.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum BlendType
    {
        Normal,
        Layer,
        Interpolation,
        Switch,
    }
}
