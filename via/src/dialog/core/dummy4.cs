/*
 * Declares a class with one instance method, func, which takes no arguments and has no managed
 * body.
 */
using via;
using via.attribute;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.dialog.core {
	[NativeType]
	public class dummy4 {
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void func();
	}
} // via.dialog.core
