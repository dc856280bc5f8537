/*
 * Latencies: Undefined 0, Normal 1, RealTime 2.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum ProviderLatency : int {
        Undefined = 0,
        Normal,
        RealTime,
    }
}
