/*
 * Reports whether a mother is used and which Em3100SpawnManager use type applies.
 */
using System;

namespace app;

public interface IEm3100UseSpawnEnemy
{
    Boolean isUseMother { get; }
    Em3100SpawnManager.UseType useType { get; }
}
