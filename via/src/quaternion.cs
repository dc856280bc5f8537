/*
 * Declares a static quaternion math surface whose bodies are all implemented inside the runtime
 * through InternalCall. In the managed signatures, only squadSetup and getRotationAxis have ref
 * parameters, and every other method hands back its result as a return value. Euler construction
 * comes in two forms: makeEuler and eulerAngle take a math.RotationOrder, while the makeRotate
 * family fixes the order in each method name.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class quaternion
    {
        /// <summary>
        /// The four mul overloads are chosen by their later arguments: a Single scalar, another
        /// quaternion, a vec3, or a vec3 plus a Single delta.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion mul(Quaternion q, System.Single s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion mul(Quaternion q0, Quaternion q1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion mul(Quaternion q, vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion mul(Quaternion q, vec3 v, System.Single delta);

        /// <summary>
        /// The order defaults to XYZ here and in eulerAngle, so calls that omit it on both sides
        /// use the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeEuler(vec3 angle, math.RotationOrder order = math.RotationOrder.XYZ);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 eulerAngle(Quaternion quat, math.RotationOrder order = math.RotationOrder.XYZ);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationAxis(vec3 axis, System.Single phi);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationArc(vec3 v0, vec3 v1);

        /// <summary>
        /// Matches the two-vector overload above, with an extra Single threshold argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationArc(vec3 v0, vec3 v1, System.Single threshold);

        /// <summary>
        /// Arguments are taken as pitch, yaw, roll, which is not the order the method name lists
        /// them in; the overload below takes a single vec3 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationRollPitchYaw(System.Single pitch, System.Single yaw, System.Single roll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationRollPitchYaw(vec3 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotationMatrix(mat4 mat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion inverse(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single dot(Quaternion q0, Quaternion q1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion conjugate(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single length(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion normalize(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single lengthSq(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion exp(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion log(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion lerp(Quaternion q0, Quaternion q1, System.Single t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion slerp(Quaternion q0, Quaternion q1, System.Single t);

        /// <summary>
        /// The a, b and c parameters match, by name and type, the three ref outputs that squadSetup
        /// writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion squad(Quaternion q, Quaternion a, Quaternion b, Quaternion c, System.Single t);

        /// <summary>
        /// Writes its three results into a, b and c through ref, so callers must pass assigned
        /// variables; q0 to q3 are passed without ref and serve as inputs only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void squadSetup(ref Quaternion a, ref Quaternion b, ref Quaternion c, Quaternion q0, Quaternion q1, Quaternion q2, Quaternion q3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern vec3 getDirection(Quaternion q);

        /// <summary>
        /// Returns two results, axis and angle, through ref parameters, so both variables must be
        /// definitely assigned before the call, as C# requires for ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void getRotationAxis(Quaternion q, ref vec3 axis, ref System.Single angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single getAngle(Quaternion quat);

        /// <summary>
        /// Each of these Boolean checks takes one quaternion and returns a single flag.
        /// isNanOrInfiniteOrZero is its own extern entry point and is not composed from the three
        /// separate checks in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isNan(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isInfinite(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isZero(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isNanOrInfiniteOrZero(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isNearNormalized(Quaternion q);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Boolean isValid(Quaternion q);

        /// <summary>
        /// Six fixed-order builders, one for each ordering of the letters X, Y and Z in the method
        /// names, and each takes a single vec3 of angles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateXYZ(vec3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateYZX(vec3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateZXY(vec3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateZYX(vec3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateYXZ(vec3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Quaternion makeRotateXZY(vec3 angle);
    }
}
