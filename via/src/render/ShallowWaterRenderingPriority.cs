/*
 * Ordering choice relative to decals: PreDecal (0) or PostDecal (1).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShallowWaterRenderingPriority
{
    PreDecal = 0,
    PostDecal
}

}
