/*
 * Adds no members; it is a SpotLight under its own native type name.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class IESLightSpot : SpotLight
    {
    }
}
