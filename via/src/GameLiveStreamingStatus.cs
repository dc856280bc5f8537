/*
 * Negative values mean disabled or failed; zero is stopped, and one is on air.
 */
namespace via {
    [via.attribute.NativeType()]
    public enum GameLiveStreamingStatus {
        Disable = -1,
        Failed = -2,
        Stop = 0,
        OnAir = 1,
    }
}
