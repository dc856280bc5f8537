/*
 * Filters run from Custom (0) through Fast and Default to Nearest (3).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShadowFilter
{
    Custom = 0,
    Fast,
    Default,
    Nearest = 3,
}

}
