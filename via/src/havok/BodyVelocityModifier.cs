/*
 * Declares four runtime-implemented velocity setters for a body modifier: linear or angular alone,
 * both together, or a velocity at a point. No managed checks or state sit in between.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public class BodyVelocityModifier : PhysicsBodyModifier {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setAngularVelocity(vec3 angular);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setLinearVelocity(vec3 linear);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setVelocity(vec3 linear, vec3 angular);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setVelocityAt(vec3 velocity, vec3 point);
    }
}
