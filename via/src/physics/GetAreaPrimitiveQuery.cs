/*
 * Pairs a via.AABB Area with a via.physics.FilterInfo, each read and written through InternalCall
 * accessors with no managed state.
 */
using System.Runtime.CompilerServices;

namespace via.physics
{
	[via.attribute.NativeType]
	public class GetAreaPrimitiveQuery
	{
		public extern via.AABB Area
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern via.physics.FilterInfo FilterInfo
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
	}

}
