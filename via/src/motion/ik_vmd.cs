/*
 * Internal calls that take via.Joint objects directly. solveVMDIK takes three joints, a recursion
 * count, two length ints, a float limit and an xonly switch. Each adoptVMDOffset call takes a vec3
 * by ref and a joint.
 */
namespace via.motion
{
    /// <summary>
    /// Native solvers working on via.Joint objects.
    /// </summary>
    public static class ik_vmd {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void solveVMDIK(via.Joint joint, via.Joint effector, via.Joint targetJoint, int recursionNum, int mLength, int mLengthmax, float limit, bool xonly);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void adoptVMDOffsetPos(ref via.vec3 offset, via.Joint joint);
        /// <summary>
        /// The Pos, Quat and Scale variants share one signature and differ only in name. All three
        /// take the offset as a vec3 by ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void adoptVMDOffsetQuat(ref via.vec3 offset, via.Joint joint);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void adoptVMDOffsetScale(ref via.vec3 offset, via.Joint joint);
    }
}
