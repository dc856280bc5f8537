/*
 * Same read-only shape as HavokContactEvent: per-point getDistance and getposition, plus NumPoint,
 * MinimumDistance, Normal and WeldNormal on top of the HavokColliderEvent accessors, all native.
 * It also exposes FrictionFactor, which can be written. Loop idx from 0 to NumPoint - 1, because
 * C# does not bounds-check idx.
 */
namespace via.havok;

[via.attribute.NativeType]
public class HavokContactSolveEvent : via.havok.HavokColliderEvent
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern float getDistance(uint idx);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern via.vec3 getposition(uint idx);

    /// <summary>
    /// Unlike the members of HavokContactEvent and HavokOverlappingEvent, FrictionFactor has a
    /// setter. A write goes straight to native code with no range check in C#, so a negative or
    /// very large value is passed through as given.
    /// </summary>
    public extern float FrictionFactor
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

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
