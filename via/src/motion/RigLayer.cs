/*
 * A native layer type whose only member, update, takes a RigTest as owner_ptr.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class RigLayer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update(RigTest owner_ptr);
    }
}
