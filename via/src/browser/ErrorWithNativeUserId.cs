/*
 * Adds a native user id to Error. clear hides the base version, and set pairs a user id with an
 * existing Error.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	public class ErrorWithNativeUserId : Error
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern new void clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void copy(ErrorWithNativeUserId errorPtr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void set(Int32 user_id, Error err);

		public extern Int32 NativeUserId { get; }
	}
}
