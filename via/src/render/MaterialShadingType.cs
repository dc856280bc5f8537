/*
 * Shading categories are numbered 0 to 9 in declaration order, from Standard to
 * ExpensiveTransparent.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum MaterialShadingType
{
    Standard,
    Decal,
    DecalWithMetallic,
    DecalNRMR,
    Transparent,
    Distortion,
    PrimitiveMesh,
    Water,
    GUI,
    ExpensiveTransparent
}

}
