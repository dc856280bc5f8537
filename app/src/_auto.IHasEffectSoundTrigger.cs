/*
 * Exposes two trigger name strings, one for playing sound and one for stopping it.
 */
using System;

namespace app;

public interface IHasEffectSoundTrigger
{
    String soundPlayTrigger { get; }
    String soundStopTrigger { get; }
}
