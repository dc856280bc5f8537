/*
 * Three read-only Em5520 flags: battle, attack hit and the start of a suspend.
 */
using System;
using app.AI;

namespace app;

public interface IEm5520Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsBattle { get; }
    Boolean IsAttackHit { get; }
    Boolean IsBeginSuspend { get; }
}
