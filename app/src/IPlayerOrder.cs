/*
 * Player commands on top of character orders. Most members are paired calls that start and finish,
 * enter and exit, or register and unregister something, such as water, ladder, shower and caustics
 * areas, codex actions, grapple counters, ship shake, and tattoo and cough actions. Others set
 * camera and player operability per operation layer, scale movement speeds, apply a force field,
 * change stimulant and depressant levels, and toggle damage effects.
 */
using System;

namespace app;

public interface IPlayerOrder : ICharacterOrder
{
    void setPositionWithCamera(via.vec3 position);
    void setRotationWithCamera(via.Quaternion rotation);

    /// <summary>
    /// Both operability switches default their layer argument, so callers that omit it target
    /// PlayerDefine.OperationLayer.Base.
    /// </summary>
    void switchCameraOperatable(Boolean isOperatable, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base);
    void switchPlayerOperatable(Boolean isOperatable, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base);

    void setReserveProne();
    void setReserveSupine();
    void setReturnState(PlayerDefine.ReturnState state);

    void setMoveSpeedRate(Single rate);
    void setWalkSpeedRate(Single rate);
    void setJogSpeedRate(Single rate);
    void setDyingWalkSpeedRate(Single rate);
    void setDyingJogSpeedRate(Single rate);

    void requestForceField(via.vec3 originPosition, Single velocity, Single attenuationStart, Single attenuationEnd);

    /// <summary>
    /// setForbidTerrainMove is the only setter here that returns a Boolean; the meaning of that
    /// result rests with implementers.
    /// </summary>
    Boolean setForbidTerrainMove(Boolean isForbid);

    void notifyLArmCut();
    void notifyLArmCutAfter();
    void notifyLArmHemostasisEnd();

    void requestHandLightPowerAction(PlayerHandLight.PowerActionRequest request);
    void notifyEnterHandLightPowerOnZone();
    void notifyExitHandLightPowerOnZone();
    void clearHandLightPower();

    void notifyEnterWaterArea(via.GameObject waterObject, Single waterHeight);
    void notifyExitWaterArea(via.GameObject waterObject);
    void notifyEnterWaterGridFluidArea(via.GameObject waterObject, Boolean isNeedGridConst);
    void notifyExitWaterGridFluidArea(via.GameObject waterObject);
    void notifyEnterLowCeilingArea();
    void notifyExitLowCeilingArea();
    void notifyEnterLadder();
    void notifyExitLadder();
    void notifyEnterShowerArea();
    void notifyExitShowerArea();
    void registerInShowerAreaProcess(Action action);
    void unregisterInShowerAreaProcess(Action action);
    void notifyEnterLandHighArea();
    void notifyExitLandHighArea();
    void notifyEnterLandWaterArea();
    void notifyExitLandWaterArea();
    void notifyEnterCrouchLandArea();
    void notifyExitCrouchLandArea();
    /// <summary>
    /// Only the caustics enter call carries a value: the water surface height as a Single.
    /// </summary>
    void notifyEnterCausticsArea(Single heightWaterSurface);
    void notifyExitCausticsArea();

    /// <summary>
    /// isInventory is false unless the caller passes true.
    /// </summary>
    void requestUseItem(Item item, Boolean isInventory = false);

    void activateRecoveryEffect();
    void deactivateRecoveryEffect();

    void notifyLightCandle();

    void disableDamageEffect(Boolean disable, PlayerDefine.DamageEffectDisableLayer layer);

    /// <summary>
    /// Stimulant and depressant levels can be set directly as an Int32 or stepped up with the
    /// argument-free increase calls.
    /// </summary>
    void setStimulantLevel(Int32 level);
    void increaseStimulantLevel();
    void setDepressantLevel(Int32 level);
    void increaseDepressantLevel();

    void requestStartCodexAction();
    void requestFinishCodexAction();
    void requestCodexInstallAction();
    void requestCodexOperationAction();
    void requestCodexResetAction();

    void notifyEnterRecipeDetectionArea();
    void notifyExitRecipeDetectionArea();

    /// <summary>
    /// requestCutLeg returns a nullable GameObject, so callers must handle a null result.
    /// </summary>
    via.GameObject? requestCutLeg();

    void requestStartCounterOnGrapple();
    void requestFinishCounterOnGrapple();
    void requestEnableLeftArmLayerOnCounter();
    void requestDisableLeftArmLayerOnCounter();

    void playShakeCamera(PlayerDefine.ExternalShakeType type);
    void requestStartShipShake();
    void requestFinishShipShake();
    void prepareToReleaseCameraFromAnimation();

    void setRequestPutWeaponAway(Boolean isOn);

    void setForceDisableTouch(Boolean isDisable);
    void setForceDisableProgramMovement(Boolean isDisable);

    /// <summary>
    /// registerExternalProcess and unregisterExternalProcess take Action delegates, as does the
    /// shower area process pair above.
    /// </summary>
    void registerExternalProcess(Action process);
    void unregisterExternalProcess(Action process);


    void setDamageGUIMonochrome(Boolean isMonochrome);

    void clearNoGuardDamageChain();

    /// <summary>
    /// Passive skills are added and removed as PlayerPassiveSkill objects; their combined rates are
    /// read back through IPlayerStatus.
    /// </summary>
    void registerPassiveSkill(PlayerPassiveSkill skill);
    void unregisterPassiveSkill(PlayerPassiveSkill skill);

    void requestForbidUpperAction();
    void requestAcceptUpperAction();

    void requestForbidGuard();
    void requestAcceptGuard();

    void requestStartLookAtTattooAction();
    void requestFinishLookAtTattooAction();

    void requestStartCoughAction();
    void requestFinishCoughAction();
}
