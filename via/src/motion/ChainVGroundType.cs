/*
 * Three options numbered 0 to 2, with None first.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum ChainVGroundType
    {
        None,
        Root,
        Target,
    }
}
