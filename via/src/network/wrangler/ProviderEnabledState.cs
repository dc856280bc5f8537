/*
 * States: Undefined 0, then ForceOff 1 through ForceOn 4.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum ProviderEnabledState : int {
        Undefined = 0,
        ForceOff,
        OffByDefault,
        OnByDefault,
        ForceOn,
    }
}
