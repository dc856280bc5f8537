/*
 * Cube faces in +X, -X, +Y, -Y, +Z, -Z order, numbered 0 to 5.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum TexturecubeFace
{
    PositiveX = 0,
    NegativeX,
    PositiveY,
    NegativeY,
    PositiveZ,
    NegativeZ
}

}
