/*
 * Effect container state: finish and start flags, the sphere maximum and an enumerable of spheres.
 * addGroups accepts any number of group names through params.
 */
using System;
using System.Collections.Generic;

namespace app;

public interface ISimpleEffectContainer
{
    Boolean isFinished { get; }
    Boolean isFinishedEmitting { get; }
    UInt32 maxEffectSphereNum { get; }
    IEnumerable<EffectSphereHolder.SphereInfo> effectSpheres { get; }
    Boolean isBeforeStart { get; }

    void addGroups(params String[] groupNames);
}
