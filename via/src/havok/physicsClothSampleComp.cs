/*
 * Test component with one static runtime call, _vertIndx, which takes three uint arguments and
 * returns a uint.
 */
using via;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
	[NativeType]
	public class physicsClothSampleComp : HavokTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern uint _vertIndx(uint u, uint v, uint RESY);

	}
}
