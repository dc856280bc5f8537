/*
 * Commands shared by controllable characters: activation, restart, warping, health changes, weapon
 * equipping, event action clearing and stamp saving.
 */
using System;
using app.AI;

namespace app;

public interface ICharacterOrder
{
    void onActivate(Boolean isUpdate, Boolean isDraw);
    void restart();
    void warp(via.vec3 position, via.Quaternion rotation);
    void setHealth(Single health, Single maxHealth = -1);
    void recoveryHealth(Single health);
    void recoveryHealthAll(Single maxHealth = -1);
    void setEquipWeapon(WeaponID id, CharacterDefine.Hand hand = CharacterDefine.Hand.Right);
    void robEquipWeapon(WeaponID id, via.GameObject? robTarget, CharacterDefine.Hand hand = CharacterDefine.Hand.Right);
    void clearEventAction();
    void prepareToSave();
    /// <summary>
    /// saveData is passed by ref, so an implementation can assign a new value that the caller then
    /// sees; setStamps takes its argument by value instead.
    /// </summary>
    void saveStamps(ref RenderTargetTextureSaveData saveData);
    void setStamps(RenderTargetTextureSaveData saveData);
}
