/*
 * Declares a Component subclass whose single read-only property, VariabelsHub, yields a
 * UserVariablesHub and has no managed body.
 */
using via.attribute;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.userdata {
	[NativeType]
	public class UserVariablesShare : Component {
		public extern UserVariablesHub VariabelsHub { get; }
	}
} // via.userdata
