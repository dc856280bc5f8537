/*
 * Native int enum: three negative values (Disable, Failed, Invalid), then modes 0 to 2.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum SharePlayControllerMode : int {
        Disable = -1,
        Failed = -2,
        Invalid = -3,
        WatchingHostPlay = 0,
        PlayingAsHost = 1,
        PlayingWithHost = 2
    }
}
