/*
 * Abstract browser user node: initialize takes a user id, and NativeUserId and Authorized read
 * state back.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	abstract public class User : NodeObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void initialize(Int32 user_id);

		public extern Int32 NativeUserId { get; }
		public extern bool Authorized { get; }
	}
}
