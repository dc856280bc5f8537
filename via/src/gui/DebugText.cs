/*
 * Declares a native GUI type that adds nothing to Text.
 */
using via.attribute;

namespace via.gui {

[NativeType]
public class DebugText : Text {
}

}
