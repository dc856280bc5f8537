/*
 * Draw mode flags, each a single bit from 0x1 to 0x10, so OR-combined values stay distinct.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DrawMode
{
    Default = 0x1,
    ShadowCast = 0x2,
    Envmap = 0x4,
    Voxelize = 0x8,
    PreCompute = 0x10
}

}
