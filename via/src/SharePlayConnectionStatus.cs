/*
 * Native int enum where negative values mark Disable and Failed states.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum SharePlayConnectionStatus : int {
        Disable = -1,
        Failed = -2,
        Dormant = 0,
        Ready = 1,
        Connected = 2
    }
}
