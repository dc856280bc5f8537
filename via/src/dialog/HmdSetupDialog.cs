/*
 * Declares static members with no managed body. open takes a UserIndex and close takes nothing,
 * and both return Error; CurrentResult and LastResult are read-only Result values.
 */
using via.attribute;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.dialog {
	[NativeType]
	public class HmdSetupDialog {
		public extern static Result CurrentResult { get; }

		public extern static Result LastResult { get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static Error close();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static Error open(UserIndex userIndex);
	}
} // via.dialog
