/*
 * Three read-only Em5510 flags for battle, attackability and generation being forbidden.
 */
using System;
using app.AI;

namespace app;

public interface IEm5510Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsBattle { get; }
    Boolean IsAttackable { get; }
    Boolean IsGenerateForbid { get; }
}
