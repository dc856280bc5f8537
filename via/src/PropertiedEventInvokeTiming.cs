/*
 * Native int enum of four invocation timing options, valued 0 through 3.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum PropertiedEventInvokeTiming : int {
        Equal,
        NotEqual,
        Ever,
        Never
    }
}
