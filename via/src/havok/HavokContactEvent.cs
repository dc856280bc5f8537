/*
 * Contact event that adds per-point reads (getDistance and getposition) and read-only summary
 * values (NumPoint, MinimumDistance, Normal, WeldNormal) to the body accessors inherited from
 * HavokColliderEvent, all served natively. Loop idx from 0 to NumPoint - 1 when reading points,
 * since C# does not check idx.
 */
namespace via.havok;

[via.attribute.NativeType]
public class HavokContactEvent : via.havok.HavokColliderEvent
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
