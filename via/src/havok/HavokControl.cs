/*
 * Abstract base with no members, extending PhysicsBase; KeyframeControllerComponent derives from
 * it.
 */
using via;
using via.attribute;

namespace via.havok
{
	[NativeType]
	public abstract class HavokControl : PhysicsBase
	{
	}
}
