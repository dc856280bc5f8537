/*
 * Em2000 status queries added on top of enemy and character status: mode, grapple, sticking,
 * chapter-specific pinch flags, weapon drop, target sight, and three movement speed flags.
 */
using System;

namespace app;

public interface IEm2000Status : IEnemyStatus, ICharacterStatus
{
    Boolean isEnemyMode { get; }
    Boolean isNpcMode { get; }
    Boolean isGrappleSucceed { get; }
    Boolean isGrappleEnableDie { get; }
    Boolean isDetectSticking { get; }
    Boolean isPlayerSticking { get; }
    Boolean isChapter1Battle2Pinch { get; }
    Boolean isChapter1Battle4Pinch { get; }
    Boolean isDropWeapon { get; }
    Boolean isTargetInsight { get; }

    Boolean IsMoveJog { get; }
    Boolean IsMoveSlow { get; }
    Boolean IsMoveFast { get; }
}
