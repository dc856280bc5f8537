/*
 * Exposes effect extern parameters by UInt32 index, alongside their count.
 */
using System;

namespace app;

public interface IHasEffectExternParameter
{
    via.effect.ExternParameter getExternParameter(UInt32 index);
    UInt32 getExternParameterCount();
}
