/*
 * Holds five UInt32 values: Layer, Group, SubGroup, IgnoreSubGroup and MaskBits. Each is a
 * property whose getter and setter are InternalCall externs; the class declares no managed fields,
 * so every read and write runs in the runtime.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.physics
{
	[via.attribute.NativeType]
	public class FilterInfo
	{
		public extern UInt32 Layer
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 Group
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 SubGroup
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 IgnoreSubGroup
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 MaskBits
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
	}

}
