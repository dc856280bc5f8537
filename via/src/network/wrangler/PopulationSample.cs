/*
 * Two negative markers, -2 and -1, sit below Undefined at 0.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum PopulationSample : int {
        UseProviderPopulationSample = -2,
        UseSystemPopulationSample = -1,
        Undefined = 0,
    }
}
