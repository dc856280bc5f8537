namespace via.havok;

/// <summary>
/// Native rigid-body physics component.
/// </summary>
[via.attribute.NativeType]
public class RigidBody : PhysicsBase
{
}
