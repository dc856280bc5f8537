/*
 * Declares two engine-implemented calls that address a primitive by a type and id pair:
 * removePrimitive, and selectPrimitive with a boolean flag.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation {
    [NativeType]
    public class DrawPrimitiveHandle : DrawMapGraphHandle {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void removePrimitive(uint type, uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void selectPrimitive(uint type, uint id, bool flg);
    }
}
