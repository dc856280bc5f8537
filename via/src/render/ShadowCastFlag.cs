/*
 * Bit flags where ALL (3) equals A (1) OR B (2).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShadowCastFlag
{
    A = 1,
    B = 2,
    ALL = 3
}

}
