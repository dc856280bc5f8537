/*
 * Declares two runtime-implemented transform setters for a body modifier, with no managed state or
 * checks between the caller and native code.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public class BodyTransformModifier : PhysicsBodyModifier {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setToJoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setTransform(vec3 position, Quaternion rotation);
    }
}
