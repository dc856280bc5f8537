/*
 * Adds a Selected flag whose getter and setter are both engine-implemented internal calls.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation {
    [NativeType]
    public class MapBoundaryShapeHandle : AIMapToolHandle {
        public extern bool Selected { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
