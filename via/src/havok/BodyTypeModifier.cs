/*
 * Declares a body-type enumeration marked for native use, plus a runtime-implemented getter and
 * setter that read and write one value of it.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public class BodyTypeModifier : PhysicsBodyModifier {
        [NativeType]
        public enum BodyType {
            /// <summary>
            /// Values count up from 0: Type_Free is 0, Type_Static 1 up to Type_Inertia 6. The
            /// short aliases reuse those numbers, so Static equals Type_Static, and
            /// default(BodyType) is Type_Free.
            /// </summary>
            Type_Free,
            Type_Static,
            Type_Keyframed,
            Type_Dynamic,
            Type_Dynamic_Fixed,
            Type_Dynamic_DisableJointWrite,
            Type_Inertia,
            Static = Type_Static,
            Keyframed = Type_Keyframed,
            Dynamic = Type_Dynamic,
            Inertia = Type_Inertia,
        };
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public BodyType getBodyType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setBodyType(BodyType t);
    }
}
