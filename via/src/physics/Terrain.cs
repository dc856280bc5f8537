/*
 * A collidable whose only member of its own is NumTriangles, a read-only UInt32 taken from native
 * state.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    [NativeType]
    public class Terrain : CollidableBase {
        public extern UInt32 NumTriangles {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
