/*
 * Two internal-call overloads of curveScaling. Each takes a source value, its source range and an
 * output range, and returns a float. The second overload also takes two tangent arguments.
 */
namespace via.motion
{
    public static class expression {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float curveScaling(float src, float srcMin, float srcMax, float outMin, float outMax);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static float curveScaling(float src, float srcMin, float srcMax, float outMin, float outMax, float tangent1, float tangent2);
    }
}
