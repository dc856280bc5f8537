/*
 * Adds no members; it registers a native type derived from PhysicsBodyModifier.
 */
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class WorldCollidableBodyModifier : PhysicsBodyModifier
    {
    }
}
