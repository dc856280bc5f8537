/*
 * Fence sentinels at the top of the uint range: Invalidate is uint.MaxValue and DoNotWait is one
 * below it.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum FenceState : uint
{
    Invalidate = 0xFFFFFFFF,
    DoNotWait = 0xFFFFFFFE
}

}
