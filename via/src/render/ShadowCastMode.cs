/*
 * Two modes, A (1) and B (2), so zero names no member.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShadowCastMode
{
    A = 1,
    B
}

}
