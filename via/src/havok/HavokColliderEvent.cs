/*
 * Base class for the physics event types, giving indexed native access to a body ID, a PhysicsBase
 * component and a shape key. The index i is passed to native code unchanged and is not checked in
 * C#.
 */
namespace via.havok;

[via.attribute.NativeType]
public class HavokColliderEvent
{
    /// <summary>
    /// A compile-time constant of 4. Because it is const, its value is copied into calling
    /// assemblies when they are built, so changing it only takes effect in assemblies that are
    /// rebuilt.
    /// </summary>
    public const uint mMaxNumContactPoint = 4;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern uint getBodyID(uint i);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern PhysicsBase getComponent(uint i);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern int getShapeKey(uint i);
}
