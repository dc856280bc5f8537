/*
 * Exposes the effect action to take when the provider is destroyed.
 */
namespace app;

public interface IHasEffectActionOnProviderDestroy
{
    EffectCommonDefine.EffectActionOnProviderDestroy actionOnProviderDestroy { get; }
}
