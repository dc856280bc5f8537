/*
 * Runtime-backed handle returned by Context.reqStart and Surface.reqOpen. It exposes ids, a
 * sequence and a phase, plus abort and abort checks, and getFatal fills a caller-supplied Error.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser.utility
{
	[NativeType]
	public class Request
	{
		[NativeType]
		public enum State
		{
			Dead,
			Start,
			StartFail,
			Update,
			Finish
		}

		public const Int32 MaxNumArgument = 8;
		public const Int32 MaxNumGenericPtr = 8;

		public extern Int32 NativeUserId { get; }
		public extern Int32 Id { get; }
		public extern UInt32 Sequence { get; }
		public extern Int32 Phase { get; }

		public extern bool Fatal { get; }
		public extern bool Finish { get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void abort();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void getFatal(Error err);

		/// <summary>
		/// Returns Int32, not State, so compare it against cast values, e.g. (int)State.Finish,
		/// which is 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Int32 getState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isAbort(UInt32 abort_point);
	}
}
