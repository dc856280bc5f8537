/*
 * Read-only character state queries cover pose and motion flags, attack, grapple and damage flags,
 * vitality and health values, water area data and save readiness. Paired checks cover the current
 * action and whether a next action is permitted.
 */
using System;

namespace app;

public interface ICharacterStatus
{
    /// <summary>
    /// Every property here has only a getter, so this interface gives no way to change character
    /// state.
    /// </summary>
    CharacterDefine.Type charType { get; }
    Boolean IsActionCancelable { get; }

    Boolean IsIdle { get; }
    Boolean IsMove { get; }
    Boolean IsMoveWalk { get; }
    Boolean IsMoveRun { get; }
    Boolean isCrouch { get; }
    Boolean isProne { get; }
    Boolean isSupine { get; }
    Boolean IsTurn { get; }

    Boolean IsAttack { get; }

    Boolean IsGrapple { get; }
    Boolean IsGrappleMotion { get; }
    Boolean isSetMotionExternalTask { get; }
    Boolean isEventActionActive { get; }
    Boolean IsDamage { get; }

    Boolean IsDead { get; }

    CharacterDefine.Vitality vitality { get; }
    Single vitalityWeak { get; }
    Single vitalityDying { get; }
    Boolean IsDeadAction { get; }

    Boolean isGuard { get; }
    Boolean isGuardSuccess { get; }
    Boolean isEnableDamageReaction { get; }

    Single maxHealth { get; }
    Single health { get; }
    Single normalizedHealth { get; }
    Boolean isHealthZero { get; }
    Int32 baseLayer { get; }

    Boolean isInWaterArea { get; }
    Single maxEnterWaterAreaHeight { get; }
    Boolean isSpoutRisotto { get; }

    Boolean isReadyToSave { get; }

    /// <summary>
    /// Each action check comes as a pair, one taking a raw Int32 action number and one taking an
    /// ActionCode, and an implementer must supply both.
    /// </summary>
    Boolean IsCurrentAction(Int32 actionNo);
    Boolean IsCurrentAction(ActionCode code);
    Boolean IsActionPermittedToNext(Int32 nextActionNo);
    Boolean IsActionPermittedToNext(ActionCode next);
}
