/*
 * LOD modes run from 0 to 6 in declaration order, and Common through LOD1 are set explicitly to 3
 * through 6.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum LodMode
{
    Automatic,
    Manual,
    FollowParent,
    Common = 3,
    Forced = 4,
    InVisible = 5,
    LOD1 = 6,
}

}
