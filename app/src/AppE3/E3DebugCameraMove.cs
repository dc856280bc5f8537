/*
 * Empty behaviour with no members; E3MorpheusExternalComponentRemover disables it on PS4.
 */
using via;

namespace AppE3 {
	class E3DebugCameraMove : Behavior {
	}
}
