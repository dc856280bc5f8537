/*
 * Em5400 status flags. Ground, fly, battle, rotation and dead-request flags are read-only, while
 * the look, stick, attackable, appear, generate and grapple-hit flags can also be set.
 */
using System;

namespace app;

public interface IEm5400Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsGround { get; }
    Boolean IsFly { get; }
    Boolean IsLookTarget { get; set; }
    Boolean IsNoUseStick { get; set; }
    Boolean IsBattle { get; }
    Boolean IsAttackable { get; set; }
    Boolean IsRotateLerp { get; }
    Boolean IsAppearSet { get; set; }
    Boolean IsGenerateSet { get; set; }
    Boolean IsDeadRequest { get; }
    Boolean IsGrappleAttackHit { get; set; }
}
