/*
 * Blend modes: Private is implicitly 2, Additive and Override alias 1 and 0, and OverrideAdditive
 * is 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum BlendMode
    {
        Overwrite,
        AddBlend,
        Private,
        Additive = AddBlend,
        Override = Overwrite,
        OverrideAdditive = 3,
    }
}
