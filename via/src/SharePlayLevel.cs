/*
 * Native int enum of four levels valued 0 to 3, Simultaneity explicitly 3.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum SharePlayLevel : int {
        Full,
        ScreenOnly,
        None,
        Simultaneity = 3,
    }
}
