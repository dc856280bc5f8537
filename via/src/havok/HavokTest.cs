/*
 * Abstract base with no members, extending PhysicsBase; both sample components derive from it.
 */
using via;
using via.attribute;

namespace via.havok
{
	[NativeType]
	public abstract class HavokTest : PhysicsBase
	{
	}
}
