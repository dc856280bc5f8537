/*
 * Em5570 read-only battle and attack-hit flags, plus a settable IsAppearSet.
 */
using System;
using app.AI;

namespace app;

public interface IEm5570Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsBattle { get; }
    Boolean IsAttackHit { get; }
    Boolean IsAppearSet { get; set; }
}
