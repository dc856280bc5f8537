/*
 * Em5540 battle and attackable flags are read-only; IsForceDead can also be set.
 */
using System;
using app.AI;

namespace app;

public interface IEm5540Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsBattle { get; }
    Boolean IsAttackable { get; }
    Boolean IsForceDead { get; set; }
}
