/*
 * Rigid-body component whose queries and settings take a body index, each a direct call into the
 * native component. Position, rotation, centre of mass and mesh-part count are read per body,
 * while deactivation can be set per body or through the index-free DeactivationDisable property.
 */
namespace via.havok;

/// <summary>
/// Native rigid-body physics component.
/// </summary>
[via.attribute.NativeType]
public class RigidBody : PhysicsBase
{
    /// <summary>
    /// Returns the position of the body at index as a vec3.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern vec3 getBodyPosition(uint index);

    /// <summary>
    /// Returns the centre of mass of the body at index.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern vec3 getCenterOfMass(uint index);

    /// <summary>
    /// Lets body index come to rest sooner, at the given linear and angular thresholds.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void EnableAggressiveDeactivation(uint index, float linear, float angular);

    /// <summary>
    /// Rotation of the body at index, as a Quaternion.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern Quaternion getBodyRotation(uint index);

    /// <summary>
    /// Returns an int for the body at index.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern int getBodyMeshParts(uint index);

    /// <summary>
    /// Per-body setting; the DeactivationDisable property below takes no index.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setDeactivationDisable(uint index, bool value);

    /// <summary>
    /// Index-free get and set, both native calls.
    /// </summary>
    public extern bool DeactivationDisable { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// Has only a getter, so body names cannot be assigned through this property.
    /// </summary>
    public extern string[] BodyName { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
