namespace via.havok;

/// <summary>
/// Native rigid-body physics component.
/// </summary>
[via.attribute.NativeType]
public class RigidBody : PhysicsBase
{
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern vec3 getBodyPosition(uint index);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern vec3 getCenterOfMass(uint index);

    /// <summary>
    /// Lets body index come to rest sooner, at the given linear and angular thresholds.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void EnableAggressiveDeactivation(uint index, float linear, float angular);
}
