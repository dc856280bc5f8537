/*
 * Declares an empty class marked NativeType, with no members of its own.
 */
using via.attribute;

namespace via {
	[NativeType]
	public class UserData {
	}
} // via
