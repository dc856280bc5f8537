/*
 * Each of four shape kinds (spheres, capsules, boxes and triangles) has a read-only UInt32 count
 * property and two UInt32-indexed getters. One getter returns the shape value and the other a
 * Collidable, and all are InternalCall externs. clear() takes no arguments, and the class holds no
 * managed state.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.physics
{
	[via.attribute.NativeType]
	public class GetAreaPrimitiveResult
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void clear();
		/// <summary>
		/// No range check happens in managed code; any index checking is left to the InternalCall
		/// implementation, here and in the other indexed getters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.OBB getBox(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.physics.Collidable getBoxCollidable(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.Capsule getCapsule(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.physics.Collidable getCapsuleCollidable(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.Sphere getSphere(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.physics.Collidable getSphereCollidable(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.Triangle getTriangle(UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.physics.Collidable getTriangleCollidable(UInt32 index);
		public extern UInt32 NumSpheres
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
}
		public extern UInt32 NumCapsules
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
}
		public extern UInt32 NumBoxes
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
}
		public extern UInt32 NumTriangles
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
}
	}

}
