/*
 * Overlap event with the same members as HavokContactEvent: per-point getDistance and getposition,
 * plus NumPoint, MinimumDistance, Normal and WeldNormal, all read-only and native. The body
 * accessors come from HavokColliderEvent. Keep idx between 0 and NumPoint - 1, because C# does not
 * check it.
 */
namespace via.havok;

[via.attribute.NativeType]
public class HavokOverlappingEvent : via.havok.HavokColliderEvent
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern float getDistance(uint idx);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern via.vec3 getposition(uint idx);

    public extern float MinimumDistance
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public extern uint NumPoint
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public extern via.vec3 Normal
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public extern via.vec3 WeldNormal
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
