/*
 * Empty behaviour with no members or overridden methods.
 */
using via;

namespace AppE3 {
	class E3FrameProfile : Behavior {
	}
}
