/*
 * Test component whose runtime calls read and set a BodyType; the enum numbers TYPE_NONE 0 up to
 * TYPE_MAX 5.
 */
using via;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
	[NativeType]
	public class PhysicsShapeSampleComp : HavokTest
	{
		[NativeType]
		public enum BodyType
		{
			TYPE_NONE = 0,
			TYPE_STATIC,
			TYPE_KEYFRAMED,
			TYPE_DYNAMIC,
			TYPE_MIXED,
			TYPE_MAX
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern BodyType getBodyType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setBodyType(BodyType type);

	}
}
