/*
 * Read-only player state on top of character status. It covers base and upper action IDs, player
 * and camera operability, aim, attack and repel flags, left arm and leg condition, area flags,
 * weapon and reload data, codex and terrain move state, and a set of passive skill rates.
 * getOriginalMoveSpeed is the only method.
 */
using System;

namespace app;

public interface IPlayerStatus : ICharacterStatus
{
    PlayerDefine.BaseActionID baseActionID { get; }
    PlayerDefine.UpperActionID upperActionID { get; }
    Boolean isDying { get; }
    Boolean isReload { get; }
    Boolean isRemoveWeapon { get; }
    Boolean isUseItem { get; }
    Boolean isInventory { get; }
    Boolean isLookAtTattoo { get; }
    Boolean isCough { get; }

    /// <summary>
    /// IsFullyOperatable and IsPlayerNoneOperatable describe the player, and
    /// isCameraFullyOperatable and IsCameraNoneOperatable the camera; IPlayerOrder switches both
    /// per operation layer.
    /// </summary>
    Boolean IsFullyOperatable { get; }
    Boolean isCameraFullyOperatable { get; }
    Boolean IsCameraNoneOperatable { get; }
    Boolean IsPlayerNoneOperatable { get; }

    Boolean IsDebugCameraFollowMove { get; }

    Boolean isReady { get; }
    Boolean isHandsReady { get; }

    Boolean isGunSemiAim { get; }
    Boolean IsAim { get; }
    Boolean isMeleeAim { get; }
    Boolean isGunAim { get; }
    Boolean isGrappleAimEnable { get; }

    Boolean isMeleeAttack { get; }
    Boolean isGunAttack { get; }
    Boolean IsAttackLeft { get; }
    Boolean IsAttackRight { get; }

    Boolean isStick { get; }
    Boolean isRepel { get; }
    Boolean isRepelSuccess { get; }

    /// <summary>
    /// lArmCondition is an enum value, while isLArmCut, isLArmHemostasis and
    /// isLArmCutTimelinePlaying are separate Boolean flags.
    /// </summary>
    PlayerDefine.LArmCondition lArmCondition { get; }
    Boolean isLArmCut { get; }
    Boolean isLArmHemostasis { get; }
    Boolean isLArmCutTimelinePlaying { get; }
    Boolean isInLowCeilingArea { get; }
    Boolean isOnLadder { get; }
    Boolean isLegCut { get; }
    Boolean isInShowerArea { get; }
    /// <summary>
    /// equipWeaponItemDataID is the only String member in this interface.
    /// </summary>
    String equipWeaponItemDataID { get; }
    Single crouchRate { get; }
    Boolean isNoDamage { get; }

    Boolean isQuickSlotOpenable { get; }
    Boolean isMenuOpenable { get; }
    Boolean isInteractVisible { get; }
    Boolean isBothHandsAnim { get; }
    Boolean isDamageSpEm5540Effective { get; }

    Boolean isInBattle { get; }
    Boolean isEnemyDetected { get; }

    Int32 loadNum { get; }
    Boolean isReloadable { get; }

    Boolean isModeChangeable { get; }
    Boolean isGlassesScopeEnabled { get; }

    Boolean isCameraOperated { get; }
    Boolean isCameraWaitingForOperation { get; }

    /// <summary>
    /// Four return flags cover stand, crouch, prone and supine; IPlayerOrder sets the return state
    /// through setReturnState.
    /// </summary>
    Boolean isReturnToStand { get; }
    Boolean isReturnToCrouch { get; }
    Boolean isReturnToProne { get; }
    Boolean isReturnToSupine { get; }

    Boolean isRequestPutWeaponAway { get; }
    Boolean isPutWeaponAway { get; }

    Boolean isGunGuardEnd { get; }
    Boolean isReloadMotion { get; }

    Boolean isTerrainMove { get; }
    via.Quaternion terrainMoveStartRotation { get; }

    Single moveSpeedRate { get; }
    Single moveAccelSec { get; }

    /// <summary>
    /// Takes a move direction and a sensitivity that defaults to 1f, so omitting the sensitivity
    /// passes 1.
    /// </summary>
    Single getOriginalMoveSpeed(Single moveDirection, Single sensitivity = 1f);

    Boolean hasGenomeCodex { get; }
    Boolean isDetected { get; }
    Boolean isReceived { get; }
    Boolean isCodexActionRequested { get; }
    Boolean isCodexInstallActionRequested { get; }
    Boolean isCodexOperationActionRequested { get; }
    Boolean isForceDisableProgramMovement { get; }

    via.Quaternion cameraRotationForMovement { get; }

    Int32 noGuardDamageChain { get; }

    Boolean isLaserSightActive { get; }

    /// <summary>
    /// The passive values below are Single rates for attack, stun, damage, recovery, guard damage
    /// cut, move, reload and time bonuses; the two Infinity members are Boolean instead.
    /// </summary>
    Single passiveMeleeAttackRate { get; }
    Single passiveGunAttackRate { get; }
    Single passiveOtherAttackRate { get; }
    Single passiveStunRate { get; }
    Single passiveDamageRate { get; }
    Single passiveIdleAutoRecoverySpeed { get; }
    Single passiveGuardDamageCutRateChangeValue { get; }
    Single passiveMoveSpeedRate { get; }
    Single passiveReloadSpeedRate { get; }
    Single passiveHitTimeBonusRate { get; }
    Single passiveKillTimeBonusRate { get; }
    Single passiveDamageTimeBonusRate { get; }
    Boolean isPassiveBulletStackNumInfinity { get; }
    Boolean isPassivePsychostimulantEffectInfinity { get; }

    Boolean isJogForbidden { get; }

    Boolean isLookAtTattooActionRequested { get; }
    Boolean isCoughActionRequested { get; }

    Boolean isStandUpAccepted { get; }
    Boolean isGuardAccepted { get; }
    Boolean isUseRemedyAccepted { get; }
}
