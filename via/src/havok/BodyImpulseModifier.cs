/*
 * Declares impulse setters for a body modifier, all implemented inside the runtime through
 * InternalCall. The class holds no state and makes no checks, so each argument goes straight to
 * native code.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public class BodyImpulseModifier : PhysicsBodyModifier {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setAngularImpulse(vec3 angular);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setExplodeImpulse(float imp, float xgain, float ygain, float zgain);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setImpulse(vec3 linear, vec3 angular);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setImpulseAt(vec3 velocity, vec3 point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setLinearImpulse(vec3 linear);
    }
}
