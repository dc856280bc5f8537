/*
 * Rendering modes with explicit values 0 through 4, with Translucent first.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShallowWaterRenderingMode
{
    Translucent = 0,
    TranslucentLighting = 1,
    GBuffer = 2,
    GBufferDepth = 3,
    UserMaterial = 4
}

}
