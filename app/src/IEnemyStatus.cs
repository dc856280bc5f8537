/*
 * Read-only enemy status on top of character status. It covers cancel permissions for each action
 * kind, movement, falling and slipping states, suspension and disappearance, attack rights, camera
 * visibility, and NPC and sensor-in-event flags, plus a battle mode query.
 */
using System;

namespace app;

public interface IEnemyStatus : ICharacterStatus
{
    Boolean IsHomingable { get; }
    Boolean IsCancelToAttack { get; }
    Boolean IsCancelToMove { get; }
    Boolean IsCancelToDamage { get; }
    Boolean IsCancelToGrapple { get; }
    Boolean IsCancelToAction { get; }
    Boolean isPermitToGrapple { get; }

    Boolean isSeqEnd { get; }
    Boolean isLoverBandForPosition { get; }
    Boolean isFreeTrack { get; }
    Single fFreeTrack { get; }
    Boolean isNavigationCorrectable { get; }
    Boolean isFalling { get; }
    Boolean isSlippingFire { get; }
    Boolean isSlippingAcid { get; }
    Boolean isSuspendable { get; }
    Boolean isForbidDisappear { get; }
    Boolean hasAttackRight { get; }
    Boolean canSetupBomb { get; }
    /// <summary>
    /// hiddenType returns an EnemyActionController.HiddenType value rather than a Boolean flag.
    /// </summary>
    EnemyActionController.HiddenType hiddenType { get; }
    Boolean isPullAhead { get; }
    Boolean isDiscovery { get; }

    Boolean isStrikeHitted { get; }
    Boolean isStrikeDamaged { get; }

    Boolean isFinishedDead { get; }

    Boolean isInCamera { get; }
    Boolean isOccluded { get; }
    Boolean isNeedOccludedCheckForDeadEnd { get; }

    Boolean isNpc { get; }

    Boolean isStepForwardStart { get; }

    Boolean isNeedVerticalToGround { get; }
    Boolean isSelfSuspended { get; }

    Boolean isEnableVisionSensorInEvent { get; }
    Boolean isEnableHearingSensorInEvent { get; }

    /// <summary>
    /// isBattleMode is the only method in this interface; every other member is a get-only
    /// property.
    /// </summary>
    Boolean isBattleMode();
}
