/*
 * Two read-only Em8500 flags, one for the end of battle 2 and one for escape in battle 3.
 */
using System;
using app.AI;

namespace app;

public interface IEm8500Status : IEnemyStatus, ICharacterStatus
{
    Boolean isBattle2Ended { get; }
    Boolean isBattle3CanEscape { get; }
}
