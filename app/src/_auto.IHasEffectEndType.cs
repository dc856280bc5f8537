/*
 * Exposes an effect's end type as an EffectCommonDefine.EffectEndType value.
 */
namespace app;

public interface IHasEffectEndType
{
    EffectCommonDefine.EffectEndType endType { get; }
}
