/*
 * Declares an empty abstract base and a UserInfo subclass whose four read-only properties are
 * extern, with no managed body.
 */
using via.attribute;
using System;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via {
	[NativeType]
	public abstract class UserInfoBase {
	}

	[NativeType]
	public class UserInfo : UserInfoBase {
		public extern UserIndex Index { get; }

		public extern UserState State { get; }

		public extern bool Valid { get; }

		public extern string NameStr { get; }
	}
} // via
