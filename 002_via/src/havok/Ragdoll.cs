namespace via.havok;

/// <summary>
/// Native ragdoll physics component.
/// </summary>
[via.attribute.NativeType]
public class Ragdoll : PhysicsBase
{
}
