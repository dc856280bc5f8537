/*
 * Declares three engine-implemented calls on a draw handle: adding a managed primitive, finding
 * one by a type and id pair, and removing one.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation {
    [NativeType]
    public class DrawManagedPrimitiveHandle : DrawMapGraphHandle {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void addPrimitive(ManagedPrimitiveHandle prim_ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ManagedPrimitiveHandle findPrimitive(uint type, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void removePrimitive(ManagedPrimitiveHandle prim_ptr);
    }
}
