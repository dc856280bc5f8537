/*
 * Two internal-call two-bone hinge solvers with the same signature. The three matrices are passed
 * by ref, so a call can write into the caller's variables. Each solver also takes a target point
 * and a dir and up pair of AxisDirection values.
 */
namespace via.motion
{
    public static class ik {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void calculate2BoneHingeIK(ref via.mat4 w0, ref via.mat4 w1, ref via.mat4 w2, via.vec3 target, via.motion.AxisDirection dir, via.motion.AxisDirection up);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void calculate2BoneHingeIKArc(ref via.mat4 w0, ref via.mat4 w1, ref via.mat4 w2, via.vec3 target, via.motion.AxisDirection dir, via.motion.AxisDirection up);
    }
}
