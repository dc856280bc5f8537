/*
 * Same three members as the Em5540 status: read-only battle and attackable flags, and a settable
 * IsForceDead.
 */
using System;
using app.AI;

namespace app;

public interface IEm5552Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsBattle { get; }
    Boolean IsAttackable { get; }
    Boolean IsForceDead { get; set; }
}
