/*
 * Exposes the effect action to take when the parent disappears.
 */
namespace app;

public interface IHasEffectActionOnParentDisappear
{
    EffectCommonDefine.EffectActionOnParentDisappear actionOnParentDisappear { get; }
}
