/*
 * Declares a handle to one variable whose value and metadata are all reached through extern
 * members with no managed body. Typed values come in settable forms (Bool, S32, U32, U64, F32,
 * String) and in read-only Cast, Origin, Min and Max forms. The handle also carries read-only
 * flags, a TypeKind, and the identity fields Name, NameHash and Guid.
 */
using via.attribute;
using System;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.userdata {
	[NativeType]
	public class Variable {
		public extern bool Bool { get; set; }

		public extern bool CastBool { get; }

		public extern int CastS32 { get; }

		public extern uint CastU32 { get; }

		public extern ulong CastU64 { get; }

		public extern float CastF32 { get; }

		public extern bool Const { get; }

		public extern bool Expression { get; }

		public extern bool HasRange { get; }

		public extern bool ReadOnly { get; }

		public extern int S32 { get; set; }

		public extern uint U32 { get; set; }

		public extern ulong U64 { get; set; }

		public extern float F32 { get; set; }

		public extern bool Trigger { get; }

		public extern string String { get; set; }

		public extern bool OriginBool { get; }

		public extern int OriginS32 { get; }

		public extern uint OriginU32 { get; }

		public extern ulong OriginU64 { get; }

		public extern float OriginF32 { get; }

		/// <summary>
		/// Min and Max exist only in S32, U32, U64 and F32 forms; there is no bool or string range.
		/// </summary>
		public extern int MinS32 { get; }

		public extern uint MinU32 { get; }

		public extern ulong MinU64 { get; }

		public extern float MinF32 { get; }

		public extern int MaxS32 { get; }

		public extern uint MaxU32 { get; }

		public extern ulong MaxU64 { get; }

		public extern float MaxF32 { get; }

		public extern TypeKind TypeKind { get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool checkCallCount(ref int count);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool hasRange();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void resetValue();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTrigger();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setZero();

		public extern string Name { get; }

		public extern uint NameHash { get; }

		public extern System.Guid Guid { get; }
	}
} // via.userdata
