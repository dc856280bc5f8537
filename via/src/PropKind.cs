/*
 * Native int enum of six property access kinds, valued 0 through 5.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum PropKind : int {
        AutoDetect,
        Getter,
        Setter,
        ArrayGetter,
        ArraySetter,
        Event
    }
}
