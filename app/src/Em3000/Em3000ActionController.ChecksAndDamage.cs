/*
 * Holds the Em3000 controller's battle-state checks and its damage, resist and death handling,
 * with most choices keyed on MyThink.BattleMode or MyThink._Mode. The timer setup and distance
 * checks read per-mode values: Chapter3Battle1 and Chapter3Battle2 use their own sub-directives,
 * and Chapter3Battle1Final and Em8000Axe share BattleDirectiveAxe. The query methods look at the
 * world through CollisionSystem casts and at the player through ObjectManager, player status and
 * Inventory. On a hit, giveDamage adds to _DamageTotal, stores _DamageInfo and retargets before
 * calling the base class. requestDamageAction, requestResistAction and requestLostPartsAction then
 * read that stored _DamageInfo, so they rely on giveDamage having run for the same hit.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;

using app.SequenceTrackObject;

using app.Collision;

using app.Em3000.Action;
using app.Em3000.Goal;

using app.Em8000;
using app.Em8000.Action;

using app.Em8010;

namespace app.Em3000
{
  public partial class Em3000ActionController : EnemyActionController
  {
    /// <summary>
    /// Starts RestDelayTimer counting up with the current mode's rest delay, but only when it is
    /// not already running, so repeated calls while it runs do not restart it. A mode outside the
    /// switch sets no timer, but IsRestDelayEnd is still cleared.
    /// </summary>
    public void setRestDelayTimer()
    {
      if(!RestDelayTimer.isMove) {
        switch(MyThink.BattleMode) {
          case Em3000Think.Mode.Chapter3Battle1:
            RestDelayTimer.set(MyThink.BattleDirective.chapter3Battle1.RestDelay, false, TinyTimer.Mode.Up);
            break;
          case Em3000Think.Mode.Chapter3Battle1Final:
          case Em3000Think.Mode.Em8000Axe:
            RestDelayTimer.set(MyThink.BattleDirectiveAxe.RestDelay, false, TinyTimer.Mode.Up);
            break;
          case Em3000Think.Mode.Chapter3Battle2:
            RestDelayTimer.set(MyThink.BattleDirective.chapter3Battle2.RestDelay, false, TinyTimer.Mode.Up);
            break;
        }
        // Cleared on every (re)start so an earlier rest-delay end does not carry into the new
        // wait.
        IsRestDelayEnd = false;
      }
    }
    /// <summary>
    /// Arms DamageTotalPLClearTimer at most once while IsDamageTotalPLClearTimerSetEnd stays true.
    /// The flag latches even when the mode matched no case. For example, in Idle mode no timer is
    /// set, yet the next call still returns at once.
    /// </summary>
    public void setReserveEndTimer()
    {
      if(IsDamageTotalPLClearTimerSetEnd) return;

      if(!DamageTotalPLClearTimer.isMove) {
        switch(MyThink.BattleMode) {
          case Em3000Think.Mode.Chapter3Battle1:
            DamageTotalPLClearTimer.set(MyThink.BattleDirective.chapter3Battle1.DamageTotalPLClearTime, false, TinyTimer.Mode.Up);
            break;
          case Em3000Think.Mode.Chapter3Battle1Final:
          case Em3000Think.Mode.Em8000Axe:
            DamageTotalPLClearTimer.set(MyThink.BattleDirectiveAxe.DamageTotalPLClearTime, false, TinyTimer.Mode.Up);
            break;
          case Em3000Think.Mode.Chapter3Battle2:
            DamageTotalPLClearTimer.set(MyThink.BattleDirective.chapter3Battle2.DamageTotalPLClearTime, false, TinyTimer.Mode.Up);
            break;
        }
        IsDamageTotalPLClearTimerSetEnd = true;
      }
    }

    /// <summary>
    /// Sweeps a sphere of the controller's original radius forward from just ahead of the enemy. It
    /// records the first hit whose ObjectLabel has EmKnockable. The first matching entry in
    /// hitResults wins, so the order of the results decides which object is stored.
    /// </summary>
    public bool isNearFrontKnockable()
    {
      var hitResults = new List<CollisionSystem.HitResult>();

      // Example: with radius 0.4 the sweep starts 0.4 up and 0.8 ahead of the origin and ends one
      // unit further along the normalized forward axis, at 1.8 ahead.
      float characterRater = movementController.OriginalControllerRadius;
      vec3 startPosition = GameObject.Transform.Position;
      startPosition += GameObject.Transform.AxisY * characterRater;
      startPosition += GameObject.Transform.AxisZ * characterRater * 2f;
      vec3 endPosition = startPosition + MathEx.normalize(GameObject.Transform.AxisZ);

      // The sphere is centred on zero; where it is swept comes from startPosition and endPosition
      // passed to castSphere.
      Sphere sphere = new Sphere(vec3.Zero, characterRater);
      if(SingletonBehavior<CollisionSystem>.Instance.castSphere(sphere, startPosition, endPosition, hitResults, CollisionSystem.Filter.DamageCheckDefault)) {

        for(int i = 0; i < hitResults.Count; i++) {
          var objectLabel = hitResults[i].GameObject.getComponent<ObjectLabel>();
          if(objectLabel != null) {
            if(objectLabel.hasAttribute(ObjectLabel.Attribute.EmKnockable)) {
              CurrentKnockableObject = objectLabel.GameObject;
              return true;
            }
          }
        }
      }
      // Reached on no hit or on hits with no knockable label, so a stale object from an earlier
      // call is not left behind.
      CurrentKnockableObject = null;
      return false;
    }

    /// <summary>
    /// True only when the zone group found for this object has a GameObject named exactly "NoBlow".
    /// On false, EnemyExistZoneGroup keeps whatever it held before.
    /// </summary>
    public bool isInEnemyExistAreaNoBlow()
    {
      if(EnemyExistZone == null) return false;
      EnemyExistZoneGroup ret = EnemyExistZone.findEnemyExist(GameObject);
      if(ret != null && ret.GameObject.Name == "NoBlow") {
        EnemyExistZoneGroup = ret;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Casts a terrain ray between the car's enemy-ride front marker and provoke front marker. Any
    /// terrain hit means there is no room, so it returns false. A missing car or marker also gives
    /// false, not true.
    /// </summary>
    public bool isSpaceProvoke()
    {
      if(CarObj == null) return false;
      if(CarEnemyRideFrontPos == null) return false;
      if(CarProvokeFrontPos == null) return false;

      var startPos = CarEnemyRideFrontPos.Transform.Position;
      var endPos = CarProvokeFrontPos.Transform.Position;    
      if(SingletonBehavior<CollisionSystem>.Instance.castRay(startPos, endPos, CollisionSystem.Filter.TerrainCheckDefault)) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Despite its name, this sets a state rather than returning one. The argument defaults to
    /// true, so a bare call turns the pushback weapon on and passing false turns it off. While
    /// EquipWeapon is not equipped, the flag is left unchanged.
    /// </summary>
    public void isPushbackWeapon(bool isActive = true)
    {
      if(EquipWeapon == null) return;
      if(MyPushbackWeapon == null) return;
      if(EquipWeapon.isEquip) {
        MyPushbackWeapon.IsActive = isActive;
      }
    }

    /// <summary>
    /// Equips into the right hand and reads the result back from equipWeaponRight, so EquipWeapon
    /// reflects what the manager actually holds. The Wwise container is cached from that weapon.
    /// Ground-hit checking is turned on only for Shovel, FireAxe and Roller.
    /// </summary>
    public void equipWeapon(WeaponID weaponID)
    {
      if(MyEquipManager == null) return;
      MyEquipManager.equipWeapon(weaponID, CharacterDefine.Hand.Right);
      EquipWeapon = MyEquipManager.equipWeaponRight;
      if(EquipWeapon != null) {
        WeaponWwiseContainerApp = EquipWeapon.GameObject.getComponent<WwiseContainerApp>();
        var expertGround = EquipWeapon.GameObject.getComponent<EPVExpertObjectLanding>();
        // This tests the component reference itself, so a weapon without EPVExpertObjectLanding
        // skips the switch.
        if(expertGround) {
          switch(weaponID) {
            case WeaponID.Shovel:
            case WeaponID.FireAxe:
            case WeaponID.Roller:
              expertGround.isCheckGroundHit = true;
              break;
            default:
              expertGround.isCheckGroundHit = false;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Resets the weapon's local scale to one, except during a grapple, when the scale is left as
    /// it is.
    /// </summary>
    public void changeScaleWeapon()
    {
      if(EquipWeapon == null) return;
      if(MyStatus.IsGrapple) return;

      EquipWeapon.GameObject.Transform.LocalScale = vec3.One;      
    }

    /// <summary>
    /// True only when the common directive allows reserve and either the player is dying or the
    /// player damage total has reached the mode's threshold.
    /// </summary>
    public bool isReserve()
    {
      if(!MyThink.BattleDirective.common.IsReserve) return false;

      if(isPLDying()) return true;
      if(isOverDamageTotalPL()) return true;

      return false;
    }

    /// <summary>
    /// True only when vitality equals Dying exactly. A missing player or status counts as not
    /// dying.
    /// </summary>
    public bool isPLDying()
    {
      var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if(player == null) return false;
      var playerStatus = Util.getCharacterStatus<IPlayerStatus>(player);
      if(playerStatus == null) return false;
      if(playerStatus.vitality != CharacterDefine.Vitality.Dying) return false;
      return true;
    }

    /// <summary>
    /// Uses the IsDead flag rather than vitality, so it is independent of isPLDying.
    /// </summary>
    public bool isPLDead()
    {
      var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if(player == null) return false;
      var playerStatus = Util.getCharacterStatus<IPlayerStatus>(player);
      if(playerStatus == null) return false;
      if(playerStatus.IsDead) return true;
      return false;
    }

    /// <summary>
    /// Picks the reserve threshold by battle mode and compares with &gt;=. Example: a threshold of
    /// 150 and DamageTotalPL 150 gives true. Modes outside the switch keep 0f, so any non-negative
    /// total counts as over.
    /// </summary>
    public bool isOverDamageTotalPL()
    {
      float damageTotalForReserve = 0f;
      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1:
          damageTotalForReserve = MyThink.BattleDirective.chapter3Battle1.DamageTotalForReserve;
          break;
        case Em3000Think.Mode.Chapter3Battle1Final:
        case Em3000Think.Mode.Em8000Axe:
          damageTotalForReserve = MyThink.BattleDirectiveAxe.DamageTotalForReserve;
          break;
        case Em3000Think.Mode.Chapter3Battle2:
          damageTotalForReserve = MyThink.BattleDirective.chapter3Battle2.DamageTotalForReserve;
          break;
      }

      if(DamageTotalPL >= damageTotalForReserve) return true;

      return false;
    }

    /// <summary>
    /// Only Chapter3Battle1Final reads a threshold, DamageTotalForEnemyGetInto; other modes compare
    /// against 0f. _DamageTotal grows on every hit in giveDamage, including hits whose reaction is
    /// forbidden.
    /// </summary>
    public bool isOverDamageTotal()
    {
      float overDamageTotal = 0f;

      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1Final:
          overDamageTotal = MyThink.BattleDirectiveAxe.DamageTotalForEnemyGetInto;
          break;
      }

      if(_DamageTotal >= overDamageTotal) return true;

      return false;
    }

    /// <summary>
    /// Counts the car key in the player's inventory by the item ID's name string. A missing player
    /// or inventory gives false.
    /// </summary>
    public bool hasKeyOfCar()
    {
      var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if(player != null) {
        var inventory = player.getComponent<Inventory>();
        if(inventory != null) {
          var totalStackNum = inventory.getTotalStackNum(ItemID.EthanCarKey.ToString(), false);
          return totalStackNum > 0;
        }
      }
      return false;
    }
    

    #region SetWalkSpeed
    /// <summary>
    /// Returns false without touching the walk flags when there is no player or the player is not
    /// the current target. Otherwise it clears both flags and sets at most one, because fast is
    /// tested in the else branch. While angry, the slow radius switches to DistanceWalkSlowForFast.
    /// </summary>
    public bool setWalkSpeed()
    {
      GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if(player == null) return false;
      if(player != MyThink.Target) return false;

      IsWalkSlow = false;
      IsFastWalk = false;
      float distanceWalkSlow = 0f;
      float distanceWalkSlowForFast = 0f;
      float distanceMid = 0f;
      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1:
          distanceWalkSlow = MyThink.BattleDirective.chapter3Battle1.DistanceWalkSlow;
          distanceWalkSlowForFast = MyThink.BattleDirective.chapter3Battle1.DistanceWalkSlowForFast;
          distanceMid = MyThink.BattleDirective.chapter3Battle1.DistanceMid;
          break;
        case Em3000Think.Mode.Chapter3Battle1Final:
        case Em3000Think.Mode.Em8000Axe:
          distanceWalkSlow = MyThink.BattleDirectiveAxe.DistanceWalkSlow;
          distanceWalkSlowForFast = MyThink.BattleDirectiveAxe.DistanceWalkSlowForFast;
          distanceMid = MyThink.BattleDirectiveAxe.DistanceMid;
          break;
        case Em3000Think.Mode.Chapter3Battle2:
          distanceWalkSlow = MyThink.BattleDirective.chapter3Battle2.DistanceWalkSlow;
          distanceWalkSlowForFast = MyThink.BattleDirective.chapter3Battle2.DistanceWalkSlowForFast;
          distanceMid = MyThink.BattleDirective.chapter3Battle2.DistanceMid;
          break;
      }

      // Example: slow 3, slow-for-fast 5 and mid 8. An angry enemy at 4 walks slow; a calm one at
      // 4 gets neither flag; a calm one at 10 gets fast walk if the other conditions hold.
      var distanceWalkSlowLocal = distanceWalkSlow;
      if(MyStatus.IsAnger) {
        distanceWalkSlowLocal = distanceWalkSlowForFast;
      }

      // IsAttackEnd forces slow walking whatever the distance.
      if(DistanceEMPL <= distanceWalkSlowLocal ||
        IsAttackEnd) {
        IsWalkSlow = true;
      }
      else if(DistanceEMPL > distanceMid &&
          !isReserve() && !IsCutLeg &&
          MathEx.isFrontDeg(player.Transform, GameObject.Transform.Position, 180f)) {
        IsFastWalk = true;
      }

      if(IsWalkSlow) {
        // A random value from Util.getRandI(0, 6) offset by 100 picks the override action on layer
        // 3; for example, 2 gives action 102.
        int actionID = Util.getRandI(0, 6);
        actionID += 100;
        MyOverrideActionController.setOverrideLayerAction(actionID, 3);
      }
      return true;
    }
    #endregion SetWalkSpeed

    #region LookAt
    /// <summary>
    /// Returns true when look-at must be forbidden, and the order of tests matters. A sequence
    /// track that allows look-at wins over all later status checks, even damage or attack.
    /// IsForceLookAtEnableOnDriving is tested before the event-action check, so it overrides an
    /// active event action.
    /// </summary>
    bool setLookAtForbid()
    {
      // With no search running and no target there is nothing to look at.
      if(!IsSearch && MyThink.Target == null) return true;

      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Em8000Hand:
          return true;
      }

      if(this.myEnemyTrack != null) {
        bool permitLookAt = false;
        // The delegate copies IsLookAt from the highest-weight track. If it never runs,
        // permitLookAt stays false and the status checks decide.
        this.mySequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<EnemyCommonTrack>(this.myEnemyTrack, delegate (EnemyCommonTrack _chosen) {
          permitLookAt = _chosen.IsLookAt;
        });

        if(permitLookAt) return false;
      }
      
      // A null Em8000ActionStatus, as on a plain Em3000, counts as neither damaged nor kneeling.
      bool IsDamage = Em8000ActionStatus != null ? Em8000ActionStatus.IsDamageAction || Em8000ActionStatus.IsDamage : false;
      bool IsKneeDown = Em8000ActionStatus != null ? Em8000ActionStatus.IsKneeDownAction : false;

      if(MyStatus.IsDead || MyStatus.IsDamage || IsDamage
        || MyStatus.IsGrapple || MyStatus.IsAttack || IsTurn || IsRest || IsTurnFotGetIntoCar || IsKneeDown) return true;

      // A rest order in its Leave phase also forbids look-at.
      if(IsRestOrder && LeaveStatus == Chapter3Battle1Rest.LeaveStatus.Leave) return true;
      if(IsForceLookAtEnableOnDriving) {
        return false;
      }

      if (MyStatus.isEventActionActive) {
        return true;
      }

      return false;
    }
    #endregion LookAt

    /// <summary>
    /// Checks the attacker's own inventory, not the player looked up through ObjectManager, for at
    /// least one of the given handgun. An attacker without Inventory gives false.
    /// </summary>
    bool hasHandGun(HitController.DamageInfo damageInfo, ItemID handgunID)
    {
      var inventory = damageInfo.attackOwner.getComponent<Inventory>();
      if(inventory != null) {
        var totalStackNum = inventory.getTotalStackNum(handgunID.ToString(), false);
        return totalStackNum > 0;
      }
      return false;
    }

    /// <summary>
    /// True only when the player has a gun equipped, holds no HandgunBullet or HandgunBulletL and
    /// has nothing loaded. Any missing player, component or status gives false, so it never reports
    /// empty when it cannot check.
    /// </summary>
    bool hasNoHandGunBullet()
    {
      var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
      if(player == null) return false;
      var equipManager = player.getComponent<EquipManager>();
      if(equipManager == null) return false;
      var inventory = player.getComponent<Inventory>();
      if(inventory == null) return false;

      var playerStatus = Util.getCharacterStatus<IPlayerStatus>(player);
      if(playerStatus == null) return false;

      if(!equipManager.isGunEquipped) return false;

      var totalStackNumH = inventory.getTotalStackNum(ItemID.HandgunBullet.ToString(), false);
      var totalStackNumHL = inventory.getTotalStackNum(ItemID.HandgunBulletL.ToString(), false);
      if(totalStackNumH > 0 || totalStackNumHL > 0) return false;
      if(playerStatus.loadNum > 0) return false;
      return true;
    }

    /// <summary>
    /// A one-way latch: once the enemy is discovered, outside an event action, and moving or
    /// attacking, IsBattleStart becomes true. It is never cleared here.
    /// </summary>
    void setBattleStart()
    {
      if(IsBattleStart) return;
      if(MyStatus.isEventActionActive) return;
      if(!MyStatus.isDiscovery) return;
      if(!MyStatus.IsMove && !MyStatus.IsAttack) return;

      IsBattleStart = true;
    }

    #region GameEvent
    /// <summary>
    /// Damage is added to _DamageTotal before anything else, so it counts even when the reaction is
    /// forbidden. In the three Em8000 modes with an Em8010Core, positive damage also goes into
    /// DamageCount while IsCountDamage is set.
    /// </summary>
    public override void giveDamage(HitController.DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
    {
      _DamageTotal += damageInfo.Damage;

      float damageIn = 0f;

      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Em8000Hand:
        case Em3000Think.Mode.Em8000Axe:
        case Em3000Think.Mode.Em8000Scissors:
          if (Em8010Core != null) {
            damageIn = damageInfo.Damage;
            if(Em8000ActionStatus.IsCountDamage && damageIn > 0f) {
              Em8000ActionStatus.DamageCount += damageIn;
            }
          }
          break;
      }

      // An early return here skips storing _DamageInfo, the anger gain, retargeting, the cancel
      // check and base.giveDamage.
      if(isForbidDamageReaction) return;

      _DamageInfo = damageInfo;
      // The comparison is strict, so a total exactly at ConditionTotalDamage does not raise anger
      // yet.
      if (MyThink.AngerParam != null && _DamageTotal > MyThink.AngerParam.ConditionTotalDamage) {
        MyStatus.AngerRate += MyThink.AngerParam.Damaged;
      }

      MyThink.setTarget(damageInfo.attackOwner, EnemyThinkBase.ReasonType.Outer);

      // Example in Chapter3Battle1Final: hits of 120 and 90 bring the total to 210, so
      // IsCancelDamage is set on the second hit. It is never cleared here.
      float overDamageTotal = 200f;
      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1Final:
          if(_DamageTotal >=  overDamageTotal) IsCancelDamage = true;
          break;
      } 
      base.giveDamage(damageInfo, stunPartsByDamage);
    }

    /// <summary>
    /// Starts from the attacker's IsAttackRight and flips it when both forward axes point the same
    /// way (dot &gt; 0). Example: a right-side attack from an attacker facing the same way returns
    /// false. For an attacker without player status the start value is false, but the flip still
    /// applies.
    /// </summary>
    public bool checkDamageDirection(HitController.DamageInfo info)
    {
      var isRight = false;
      if (info.attackOwner != null) {
        var attackerStatus = Util.getCharacterStatus<IPlayerStatus>(info.attackOwner);
        if (attackerStatus != null && attackerStatus.IsAttackRight) {
          isRight = true;
        }
        if (vector.dot(GameObject.Transform.AxisZ, info.attackOwner.Transform.AxisZ) > 0) {
          isRight = !isRight;
        }
      }
      return isRight;
    }

    /// <summary>
    /// A forced grapple is ended before anything else, so it ends even when death is then refused.
    /// </summary>
    public override void giveDie(HitController.DamageInfo damageInfo)
    {
      if(MyStatus.IsGrapple) {
        Em3000Grapple em3000Grapple = GameObject.getComponent<Em3000Grapple>();
        if(em3000Grapple != null) {
          em3000Grapple.endForceGrapple();
        }
      }

      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1Final:
          // In Chapter3Battle1Final, death goes through only when the killer holds a Handgun_G17;
          // otherwise base.giveDie is not called.
          if(!hasHandGun(damageInfo, ItemID.Handgun_G17)) return;
          break;
      }
      base.giveDie(damageInfo);
    }

    public void initResist()
    {
      // Binds the resist controller to this GameObject with resistParameter; the reset methods
      // below act on that state.
      this.enemyResistController.initialize(this.GameObject, this.resistParameter);
    }

    public void resetSmallResist()
    {
      this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Small);
    }

    public void resetMiddleResist()
    {
      this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Middle);
    }

    public void resetLargeResist()
    {
      this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Large);
    }

    public void resetGrappleResist()
    {
      this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Grapple);
    }

    /// <summary>
    /// This reset alone checks for a missing resist controller and does nothing in that case.
    /// </summary>
    public void resetAllResist()
    {
      if (this.enemyResistController == null) return;
      this.enemyResistController.resetAll();
    }

    /// <summary>
    /// Chooses the action number and damage type by MyThink._Mode rather than BattleMode. A command
    /// is requested only when _DamageType ends up non-zero; zero means no damage action. The Em8000
    /// paths return zero whenever they already handled the hit themselves.
    /// </summary>
    protected override void requestDamageAction(ResistResultSet resultSet)
    {
      ActionNo actionNo = ActionNo.Damage;

      switch(MyThink._Mode) {
        case Em3000Think.Mode.Idle:
          var objectLabel = this.GameObject.getComponent<ObjectLabel>();
          // Idle and DebugWalk tell the enemy kinds apart by the object label name. Em8000 uses
          // the decider in Scissors mode with its own action number.
          if(objectLabel.objectID.objectName == "Em3000") {
            _DamageType = setDamageType(_DamageInfo, resultSet.resistParts);
            actionNo = ActionNo.Damage;
          }
          else if(objectLabel.objectID.objectName == "Em8000") {
            _DamageType = MyEm8000DamageDecider.getDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Scissors);
            actionNo = ActionNo.Em8000_Damage;
          }
          break;
        case Em3000Think.Mode.Chapter3Battle1:
          _DamageType = setDamageType(_DamageInfo, resultSet.resistParts);
          actionNo = ActionNo.Damage;
          break;
        case Em3000Think.Mode.Chapter3Battle1Final:
          actionNo = ActionNo.Damage;
          CarInGarage car = null;
          if(_DamageInfo.attackOwner != null) {
            car = _DamageInfo.attackOwner.getComponent<CarInGarage>();
          }
          // Run-over reaction: the attacker must be a CarInGarage with run-over reaction enabled,
          // and the attack must carry FxStrike. Otherwise the plain Damage action is used.
          if(car != null) {
            if(car.isEnableEnemyRunOverReaction && _DamageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.FxStrike)) {
              actionNo = ActionNo.Chapter3Battle1_Damage;
            }
          }
          _DamageType = setDamageType(_DamageInfo, resultSet.resistParts);
          break;
        case Em3000Think.Mode.Chapter3Battle2:
          _DamageType = setDamageType(_DamageInfo, resultSet.resistParts);
          // Large resist forces Large even when setDamageType returned 0. Middle resist forces
          // Middle only when some reaction was already chosen.
          if(resultSet.resistType == EnemyResistParameter.EnemyResistType.Large) {
            _DamageType = (int)Damage.Common.Type.Large;
          }
          else if(resultSet.resistType == EnemyResistParameter.EnemyResistType.Middle && _DamageType != 0) {
            _DamageType = (int)Damage.Common.Type.Middle;
          }
          actionNo = ActionNo.Damage;
          break;
        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
          via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
          break;
        case Em3000Think.Mode.DebugWalk:
          var objectLabel2 = this.GameObject.getComponent<ObjectLabel>();
          if(objectLabel2.objectID.objectName == "Em3000") {
            _DamageType = setDamageType(_DamageInfo, resultSet.resistParts);
            actionNo = ActionNo.Damage;
          }
          else if(objectLabel2.objectID.objectName == "Em8000") {
            _DamageType = MyEm8000DamageDecider.getDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Scissors);
            actionNo = ActionNo.Em8000_Damage;
          }
          break;
        // Hand and Axe use the shared Damage action, while Scissors below uses Em8000_Damage; both
        // get their type from requestDamageActionEm8000.
        case Em3000Think.Mode.Em8000Hand:
        case Em3000Think.Mode.Em8000Axe:
          _DamageType = requestDamageActionEm8000(resultSet);
          actionNo = ActionNo.Damage;
          break;
        case Em3000Think.Mode.Em8000Scissors:
          _DamageType = requestDamageActionEm8000(resultSet);
          actionNo = ActionNo.Em8000_Damage;
          break;
        default:
          via.debug.errorLine("["+ nameof(Em3000ActionController) + "][requestDamageAction]wrong case input in switch( MyThink._Mode) !!");
          break;
      }

      if(_DamageType != 0) {
        // DamagedNotResist is added only when a damage action is actually requested, on top of the
        // Damaged gain given in giveDamage.
        if (MyThink.AngerParam != null && _DamageTotal > MyThink.AngerParam.ConditionTotalDamage) {
          MyStatus.AngerRate += MyThink.AngerParam.DamagedNotResist;
        }
        this.myCommandActionController.requestCommandAction(new ActionCode((int)actionNo, _DamageType));
        return;
      }
    }

    /// <summary>
    /// Returns the damage type for the caller to request, or 0 when it has already played a small
    /// blend, queued a knee-down or deferred the reaction. The knee-down request flags are cleared
    /// on every hit first, so only the current hit can set them. The decider mode follows
    /// BattleMode and falls back to Common.
    /// </summary>
    int requestDamageActionEm8000(ResistResultSet resultSet)
    {
      Em8000ActionStatus.IsNeedDamageActionInKneeDown = false;
      Em8000ActionStatus.KneeDownDamageDirection = null;

      var weaponGroup = MyEm8000DamageDecider.getWeaponGroup(_DamageInfo);

      Em8000.Damage.Mode mode = Em8000.Damage.Mode.Common;
      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Em8000Axe:
          mode = Em8000.Damage.Mode.Axe;
          break;
        case Em3000Think.Mode.Em8000Hand:
          mode = Em8000.Damage.Mode.Hand;
          break;
        case Em3000Think.Mode.Em8000Scissors:
          mode = Em8000.Damage.Mode.Scissors;
          break;
      }

      // While kneeling, a shotgun or saw hit that is not yet knee-down damage only records the
      // need and the hit direction. Later hits, and every melee or other hit, play a small
      // additive blend and reset the small resist.
      if(Em8000ActionStatus != null && Em8000ActionStatus.IsKneeDownAction) {
        switch (weaponGroup) {
          case Em8000DamageDecider.WeaponGroup.Shogtun:
          case Em8000DamageDecider.WeaponGroup.Saw:
            if(!Em8000ActionStatus.IsKneeDownDamage) {
              Em8000ActionStatus.IsNeedDamageActionInKneeDown = true;
              Em8000ActionStatus.KneeDownDamageDirection = _DamageInfo.Direction;
              return 0;
            }
            int damageTypeKneeDown = -1;
            damageTypeKneeDown = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, mode);
            if(damageTypeKneeDown > -1) {
              MyOverrideActionController.setAddBlendAction(40, damageTypeKneeDown);
              resetSmallResist();
            }
            return 0;
          case Em8000DamageDecider.WeaponGroup.Melee:
          default:
            int damageTypeKneeDownSmall = -1;
            damageTypeKneeDownSmall = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, mode);
            if(damageTypeKneeDownSmall > -1) {
              MyOverrideActionController.setAddBlendAction(40, damageTypeKneeDownSmall);
              resetSmallResist();
            }
            return 0;
        }
      }

      // A large resist while standing causes a knee-down, and all resist is reset afterwards. Saw
      // only sets IsCuttingHead; shotgun requests a knee-down typed from the hit; melee and other
      // groups request the small knee-down for the mode.
      if(isEm8000KneeDownDamage(resultSet, weaponGroup)) {
        switch(weaponGroup) {
          case Em8000DamageDecider.WeaponGroup.Saw:
            Em8000ActionStatus.IsCuttingHead = true;

            break;
          case Em8000DamageDecider.WeaponGroup.Shogtun:
            myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Em8000_KneeDown, (int)MyEm8000DamageDecider.getKneeDownType(GameObject, _DamageInfo, mode)));
            break;
          case Em8000DamageDecider.WeaponGroup.Melee:
          default:
            myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Em8000_KneeDown, (int)MyEm8000DamageDecider.getSmallKneeDownType(mode)));
            break;
        }
        resetAllResist();
        return 0;
      }

      // The result goes straight into _DamageType. A 0 falls back to a small blend; a non-zero
      // type resets small and middle resist before being returned.
      _DamageType = MyEm8000DamageDecider.getDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, mode);
      if(_DamageType == 0) {
        int damageType = -1;
        damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, mode);
        if(damageType > -1) {
          MyOverrideActionController.setAddBlendAction(40, damageType);
          resetSmallResist();
        }
        return 0;
      }
      else {
        resetSmallResist();
        resetMiddleResist();
        return _DamageType;
      }

    }

    /// <summary>
    /// True only for a Large resist with Handgun, Melee, Shogtun or Saw. Stretcher, Corpsebag, any
    /// other group and a null Em8000ActionStatus give false.
    /// </summary>
    bool isEm8000KneeDownDamage(ResistResultSet resultSet, Em8000DamageDecider.WeaponGroup weaponGroup)
    {
      if(Em8000ActionStatus == null) return false;
      switch (weaponGroup) {
        case Em8000DamageDecider.WeaponGroup.Handgun:
        case Em8000DamageDecider.WeaponGroup.Melee:
          return resultSet.resistType == EnemyResistParameter.EnemyResistType.Large;
        case Em8000DamageDecider.WeaponGroup.Shogtun:
        case Em8000DamageDecider.WeaponGroup.Saw:
          return resultSet.resistType == EnemyResistParameter.EnemyResistType.Large;
        case Em8000DamageDecider.WeaponGroup.Stretcher:
        case Em8000DamageDecider.WeaponGroup.Corpsebag:
          return false;
      }
      return false;
    }

    /// <summary>
    /// Nothing happens while the enemy is attacking. Otherwise a small damage type is chosen by
    /// MyThink._Mode and sent to setAddBlendAction with 40, including 0 when no case assigned a
    /// type.
    /// </summary>
    protected override void requestResistAction(ResistResultSet resultSet)
    {
      if(!MyStatus.IsAttack) {
        int damageType = 0;
        switch(MyThink._Mode) {
          case Em3000Think.Mode.Idle:
            var objectLabel = this.GameObject.getComponent<ObjectLabel>();
            if(objectLabel.objectID.objectName == "Em3000") {
              damageType = setSmallDamage(_DamageInfo, resultSet.resistParts);
            }
            else if(objectLabel.objectID.objectName == "Em8000") {
              damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Scissors);
            }
            break;
          case Em3000Think.Mode.Chapter3Battle1:
          case Em3000Think.Mode.Chapter3Battle1Final:
            damageType = setSmallDamage(_DamageInfo, resultSet.resistParts);
            break;
          case Em3000Think.Mode.Chapter3Battle2:
            damageType = setSmallDamage(_DamageInfo, resultSet.resistParts);
            break;
          case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
            via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
            break;
          case Em3000Think.Mode.DebugWalk:
            var objectLabel2 = this.GameObject.getComponent<ObjectLabel>();
            if(objectLabel2.objectID.objectName == "Em3000") {
              damageType = setSmallDamage(_DamageInfo, resultSet.resistParts);
            }
            else if(objectLabel2.objectID.objectName == "Em8000") {
              damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Scissors);
            }
            break;
          case Em3000Think.Mode.Em8000Hand:
            damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Hand);
            break;
          case Em3000Think.Mode.Em8000Axe:
            damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Axe);
            break;
          case Em3000Think.Mode.Em8000Scissors:
            damageType = MyEm8000DamageDecider.getSmallDamagetypeWithMode(GameObject, _DamageInfo, resultSet.resistParts, Em8000.Damage.Mode.Scissors);
            break;
          default:
            via.debug.errorLine("[" + nameof(Em3000ActionController) + "][requestDamageAction]wrong case input in switch( MyThink._Mode) !!");
            break;
        }
        MyOverrideActionController.setAddBlendAction(40, damageType);
      }
    }

    /// <summary>
    /// After the base handling, a Wwise event is triggered at the stored hit position and the
    /// stored damage is forgotten, so this needs _DamageInfo from giveDamage.
    /// </summary>
    protected override void requestLostPartsAction(ResistResultSet resultSet)
    {
      base.requestLostPartsAction(resultSet);

      wwiseContainerApp.trigger(1777418104u, _DamageInfo.Position);
      forgetDamage();
    }

    /// <summary>
    /// Queues the death action for the battle mode, then stops navigation and reports the battle
    /// ended. Em8000Hand and Em8000Axe return early, skipping all three. Scissors picks the
    /// knee-down or standing death from the current knee-down state.
    /// </summary>
    protected override void requestDeadAction()
    {
      switch(MyThink.BattleMode) {
        case Em3000Think.Mode.Chapter3Battle1Final:
          myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter3Battle1_Dead));
          break;
        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
          via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
          myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Em8000_Dead));
          break;
        case Em3000Think.Mode.Em8000Hand:
        case Em3000Think.Mode.Em8000Axe:
          return;
        case Em3000Think.Mode.Em8000Scissors:
          var type = Em8000ActionStatus.IsKneeDownAction ? Em8000Dead.Type.KneeDown : Em8000Dead.Type.Stand;
          myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Em8000_Dead, (int)type));
          break;
        default:
          myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Dead));
          break;
      }
      MyThink.navigation.stop();
      sendBattleEnded();
    }

    /// <summary>
    /// Base handling runs first, then the optional handler; stored damage and pull-ahead state are
    /// then cleared, in that order.
    /// </summary>
    protected override void onGivePullAhead(HitController.DamageInfo damageInfo, ResistResultSet resultSet)
    {
      base.onGivePullAhead(damageInfo, resultSet);

      // The handler is optional; when it is null the pull-ahead still clears the damage and
      // pull-ahead state.
      if (OnGrapplePullAheadHandler != null) {
        OnGrapplePullAheadHandler(resultSet);
      }

      forgetDamage();
      forgetPullAhead();
    }

    /// <summary>
    /// Defers entirely to the base class.
    /// </summary>
    public override void forgetPullAhead()
    {
      base.forgetPullAhead();
    }
    #endregion GameEvent
  }

}
