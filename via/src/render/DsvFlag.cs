/*
 * Depth-stencil view flags, each a separate bit, so any combination of them stays distinct.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DsvFlag
{
    Dsv_ReadOnlyDepth = 0x1,
    Dsv_ReadOnlyStencil = 0x2,
    Dsv_StencilLeft = 0x4,
    Dsv_StencilRight = 0x8
}

}
