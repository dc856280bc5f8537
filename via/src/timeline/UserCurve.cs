/*
 * A native component for user curves. Play takes an object, a curve-object index and a frame and
 * returns a Boolean. getUserCurveObjectTypeinfo gives the Type for an index, and
 * hasPropertyCurveValue checks an index against a property name hash.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.timeline
{
	[via.attribute.NativeType]
	public class UserCurve : Component
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean Play(System.Object obj_ptr, System.UInt32 idx, System.Single frame);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Type getUserCurveObjectTypeinfo(System.UInt32 idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean hasPropertyCurveValue(System.UInt32 idx, System.UInt32 propertyNameHash);


		public extern System.Boolean Valid { get; }
		public extern float EndFrame { get; }
		public extern System.UInt32 UserCurveObjectCount { get; }
	}
}
