/*
 * Picks numeric damage-reaction types for the Em3000 enemy and plays its voiced battle lines.
 * setDamageType is the entry for hits. It sorts them by attacker (a car's explosion or run-over
 * strike, a handgun or a knife) and hands part and facing work to setMidDamage or
 * setMidDamageKnife, which read IsCanDamageRun to choose between two number ranges; setSmallDamage
 * maps part and facing to its own range. Each message method checks the enemy's state, the current
 * battle mode and that mode's scripted stage field, picks a message GUID and, when one is found,
 * draws it through MessageSystem. They share MessageHandle, MessageDelay and MessageDelayTimer,
 * and most of them wait for the previous line to end and the delay timer to pass before starting a
 * new one.
 */
namespace app.Em3000
{
    using System;

    using app;
    using app.Collision;
    using static app.MathEx;
    using static app.Collision.HitController;

    //=========================================================================================
    /// <summary>
    /// Em3000アクションコントローラ(Base)
    /// </summary>
    public partial class Em3000ActionController : EnemyActionController
    {
        //=========================================================================================

        int setDamageType(DamageInfo damageInfo,EnemyResistParameter.EnemyResistParts damageParts)
        {
            // 0 is the result whenever no rule below matches, for example a hit with no attacker,
            // or one from a weapon other than a handgun or knife.
            var _damageType = 0;
            // Half-width, in degrees, of the cone ahead of a car's nose that counts as a head-on
            // hit in the run-over case below.
            var _attackRange = 10f;

            // Every later branch reads the attacker's transform or components, so a hit without an
            // owner returns 0 at once.
            if (damageInfo.attackOwner == null)
            {
                return _damageType;
            }

            // A car attacker is handled fully inside this block, which always returns, so the
            // IsDamageMid and weapon checks below only see hits that do not come from a car.
            var _car = damageInfo.attackOwner.getComponent<CarInGarage>();
            if (_car != null)
            {
                // Car explosions give 7 when the car lies in this enemy's 180-degree front arc and
                // 8 when it lies in the back arc; if neither test passes, the result stays 0.
                if (damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.FxExplosion))
                {
                    if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 180f)) _damageType = 7;
                    else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 180f)) _damageType = 8;
                }
                else if (damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.FxStrike) && _car.isEnableEnemyRunOverReaction)
                {
                    // はね飛ばす
                    var _targetWorldPos = base.GameObject.Transform.Position;
                    var _carWorldPos = damageInfo.attackOwner.Transform.Position;

                    // The angle between the car's forward axis and the line from car to enemy
                    // tells how far off the car's nose the enemy stands. rad2deg shows that
                    // MathEx.angle works in radians, and abs makes left and right offsets of the
                    // same size compare equally against the cone.
                    var _forward = damageInfo.attackOwner.Transform.AxisZ;
                    var _direction = (_targetWorldPos - _carWorldPos);
                    var _angle = via.math.rad2deg(MathEx.angle(_forward, _direction));
                    var _angleABS = via.math.abs(_angle);
                    // The side is tested from the car's own transform. Within 10 degrees, the
                    // result is 2 on the car's right and 1 otherwise; outside the cone it is 4 on
                    // the right and 3 otherwise. Example: an enemy 6 degrees off the nose on the
                    // car's left gives 1, and one 30 degrees off on its right gives 4.
                    if (MathEx.isRightDeg(damageInfo.attackOwner.Transform, base.GameObject.Transform.Position, 180f))
                    {
                        if (_angleABS <= _attackRange) _damageType = 2;
                        else _damageType = 4;
                    }
                    else if (_angleABS <= _attackRange) _damageType = 1;
                    else _damageType = 3;
                }
                else _damageType = setMidDamage(damageInfo, damageParts);
                // Car hits that are neither explosions nor enabled run-over strikes were sent to
                // setMidDamage just above, so body part and facing decide them as they do a
                // handgun hit.
                return _damageType;
            }
            // While IsDamageMid is set, non-car hits return 0 without looking at the weapon.
            if (IsDamageMid)
            {
                return _damageType;
            }

            // The attacker's right-hand weapon picks the table: the four handgun IDs share
            // setMidDamage and the knife uses setMidDamageKnife. Any other weapon, or an attacker
            // without an EquipManager, leaves 0.
            var equipManager = damageInfo.attackOwner.getComponent<EquipManager>();
            if (equipManager != null)
            {
                if (equipManager.equipWeaponIdRight == WeaponID.Handgun ||
                    equipManager.equipWeaponIdRight == WeaponID.Handgun_Albert ||
                    equipManager.equipWeaponIdRight == WeaponID.Handgun_G17 ||
                    equipManager.equipWeaponIdRight == WeaponID.Handgun_MPM)
                {
                    _damageType = setMidDamage(damageInfo, damageParts);
                }
                else if (equipManager.equipWeaponIdRight == WeaponID.Knife)
                {
                    _damageType = setMidDamageKnife(damageInfo, damageParts);
                }
            }
            return _damageType;
        }

        /// <summary>
        /// Maps a hit part and the attacker's place around this enemy to a number from 0 to 27, or
        /// to 86 or 87. Each part group has a block of four: front, back, left, right, tested in
        /// that order with 90-degree arcs, so an attacker on an arc edge takes the first test that
        /// passes. attackOwner is read without a null check, so callers must pass a hit that has
        /// one.
        /// </summary>
        int setSmallDamage(DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts)
        {
            // Parts not listed below, and a position that fails all four arc tests, give 0, which
            // is also the head-front value.
            var _damageType = 0;

            if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
            {
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 0;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 1;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 2;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 3;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.Chest)
            {
                // Chest hits from the front or back are split again by where the hit landed
                // (damageInfo.Position rather than the attacker), left half versus the rest: the
                // front gives 4 or 5 and the back gives 86 or 87.
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f))
                {
                    if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.Position, 180f)) _damageType = 4;
                    else _damageType = 5;
                }
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f))
                {
                    if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.Position, 180f)) _damageType = 86;
                    else _damageType = 87;
                }
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 6;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 7;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.Stomach)
            {
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 8;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 9;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 10;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 11;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperArm)
            {
                // The upper and lower segments of a limb share one block: arms use 12 to 19 and
                // legs 20 to 27, with the left limb before the right.
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 12;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 13;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 14;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 15;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperArm)
            {
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 16;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 17;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 18;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 19;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg
                || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg)
            {
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 20;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 21;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 22;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 23;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg
                || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg)
            {
                if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 24;
                else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 25;
                else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 26;
                else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 27;
            }

            return _damageType;
        }

        /// <summary>
        /// Mid-damage table for handgun hits and the car fallback. IsCanDamageRun chooses between
        /// two ranges, 13 to 22 when set and 2 to 12 when not, over the same part and facing
        /// layout. Unlike setSmallDamage, right is tested before left, and legs take one value
        /// whatever the facing.
        /// </summary>
        int setMidDamage(DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts)
        {
            var _damageType = 0;

            if (IsCanDamageRun == true)
            {
                if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
                {
                    if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f))
                    {
                        // A frontal head hit draws a random reaction: the switch maps 0, 1 and 2
                        // to 13, 2 and 3, and the branch below uses the same three values. Any
                        // other draw leaves 0.
                        var _random = Util.getRandI(0, 2);
                        switch (_random)
                        {
                            case 0: _damageType = 13; break;
                            case 1: _damageType = 2; break;
                            case 2: _damageType = 3; break;
                        }
                    }
                    else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 14;
                    else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 15;
                    else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 16;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.Chest
                    || damageParts == EnemyResistParameter.EnemyResistParts.Stomach
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperArm)
                {
                    // Torso and arm hits share one block of four: front 17, back 18, right 19,
                    // left 20.
                    if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 17;
                    else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 18;
                    else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 19;
                    else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 20;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg) _damageType = 22;
                else if (damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg) _damageType = 21;
            }
            else
            {
                // Without the running reaction the layout repeats with lower numbers: head 4 to 6
                // after the random front pick, torso and arms 7 to 10, left leg 12, right leg 11.
                if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
                {
                    if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f))
                    {
                        var _random = Util.getRandI(0, 2);
                        switch (_random)
                        {
                            case 0: _damageType = 13; break;
                            case 1: _damageType = 2; break;
                            case 2: _damageType = 3; break;
                        }
                    }
                    else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 4;
                    else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 5;
                    else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 6;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.Chest
                    || damageParts == EnemyResistParameter.EnemyResistParts.Stomach
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperArm)
                {
                    if (MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 7;
                    else if (MathEx.isBackDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 8;
                    else if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 9;
                    else if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 90f)) _damageType = 10;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg) _damageType = 12;
                else if (damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg) _damageType = 11;
            }

            // An unlisted part, or a facing that passes none of the arc tests, returns 0.
            return _damageType;
        }

        /// <summary>
        /// Knife version of the mid-damage table. Facing arcs are not tested here; instead
        /// checkDamageDirection's result picks the first or second value of a pair for each body
        /// group. Example: with IsCanDamageRun set, a chest hit gives 19 when the check is true and
        /// 20 when it is false.
        /// </summary>
        int setMidDamageKnife(DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts)
        {
            var _damageType = 0;

            if (IsCanDamageRun == true)
            {
                if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 15;
                    else _damageType = 16;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.Chest
                    || damageParts == EnemyResistParameter.EnemyResistParts.Stomach
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperArm)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 19;
                    else _damageType = 20;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 21;
                    else _damageType = 22;
                }
            }
            else
            {
                // The same groups without the running reaction: head 5 or 6, torso and arms 9 or
                // 10, legs 11 or 12.
                if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 5;
                    else _damageType = 6;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.Chest
                    || damageParts == EnemyResistParameter.EnemyResistParts.Stomach
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperArm)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 9;
                    else _damageType = 10;
                }
                else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg)
                {
                    if (checkDamageDirection(damageInfo)) _damageType = 11;
                    else _damageType = 12;
                }
            }

            // Any part outside the three groups leaves 0.
            return _damageType;
        }

        /// <summary>
        /// Plays the line that getAppearMessage picks for the given status. Unlike most message
        /// methods it does not wait on MessageHandle or MessageDelayTimer, so it can start a line
        /// while another is still playing. It also stays silent while IsRestOrder is set.
        /// </summary>
        public bool setAppearMessage(Goal.AppearMessageStatus appearMessageStatus)
        {
            // Without a MessageSystem no line can be drawn, so the method returns before changing
            // any state.
            if (SingletonBehavior<MessageSystem>.Instance == null) return false;
            var _messageGuid = System.Guid.Empty;

            if (MyStatus.IsDead || MyStatus.IsDamage == true) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            if (IsRestOrder) { return false; }

            // In battle 1 the appear line is allowed before IsBattleStart. In battle 2 it needs
            // both the battle start and the end of setMessage's scripted opening (MessageStatus2
            // at Battle3 or later). Any other mode returns false.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    {
                        // MessageDelay takes the current battle's directive value each time a line
                        // is chosen.
                        MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                        _messageGuid = getAppearMessage(appearMessageStatus);
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
                        {
                            MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
                            _messageGuid = getAppearMessage(appearMessageStatus);
                        }
                    }
                    break;
            }

            // An empty GUID means no line applies. Otherwise the line is drawn at this enemy and
            // its handle is kept in MessageHandle, which the other methods poll with IsEnd before
            // they start another line.
            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plays message 3 from getMessageID after a search ends. This happens in battle 1 after
        /// the start, or in battle 2 after the scripted opening.
        /// </summary>
        public bool setSearchEndMessage()
        {
            if (SingletonBehavior<MessageSystem>.Instance == null) return false;
            var _messageGuid = System.Guid.Empty;

            if (MyStatus.IsDead || MyStatus.IsDamage == true) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            // These two checks keep lines from overlapping: a handle that is still playing, or a
            // timer that has not passed, returns false without drawing anything.
            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            if (!MessageDelayTimer.checkUpdate(false)) { return false; }

            switch (MyThink.BattleMode)
            {	
				case Em3000Think.Mode.Chapter3Battle1:
				{
					if (IsBattleStart == false) { return false; }
					MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
					_messageGuid = getMessageID(3);
				}
				break;

                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
                        {
                            MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
                            _messageGuid = getMessageID(3);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
			}
			return false;
		}

        /// <summary>
        /// Plays an attack line from getAttackMessage. Besides the usual guards, it needs a target
        /// and no active event action.
        /// </summary>
        public bool setAttackMessage(Goal.AttackMessageStatus attackMessageStatus)
        {
            var _messageGuid = System.Guid.Empty;

            if (MyThink.Target == null) { return false; }
            if (MyStatus.IsDead) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            if (MyStatus.isEventActionActive) { return false; }
            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            if (!MessageDelayTimer.checkUpdate(false)) { return false; }

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    {
                        if (IsBattleStart == false) { return false; }
                        MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                        _messageGuid = getAttackMessage(attackMessageStatus);
                    }
                    break;

                // Battle 1 Final takes its delay from BattleDirectiveAxe rather than
                // BattleDirective, and stays silent until MessageStatus1Final reaches AppearEnd.
                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            MessageDelay = MyThink.BattleDirectiveAxe.MessageDelay;
                            _messageGuid = getAttackMessage(attackMessageStatus);
                        }
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
                        {
                            MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
                            _messageGuid = getAttackMessage(attackMessageStatus);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plays a line from getDamageMessage for the current target. The target must carry an
        /// EquipManager, whose gun flag decides how strictly overlapping lines are blocked.
        /// </summary>
        public bool setDamageMessage()
        {
            if (SingletonBehavior<MessageSystem>.Instance == null) return false;
            var _messageGuid = System.Guid.Empty;

            if (MyThink.Target == null) { return false; }
            if (MyStatus.IsDead) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            if (MyStatus.isEventActionActive) { return false; }
            var equipManager = MyThink.Target.getComponent<EquipManager>();
            if (equipManager == null) { return false; }
            // With a gun equipped, the usual handle and timer waits apply. Otherwise they apply
            // only once IsMessageKnifeDamageEnd is set; until then a melee damage line may start
            // while another is still playing.
            if (equipManager.isGunEquipped)
			{
				if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
				if (!MessageDelayTimer.checkUpdate(false)) { return false; }
			}
			else
			{
			    if (IsMessageKnifeDamageEnd)
				{
					if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
					if (!MessageDelayTimer.checkUpdate(false)) { return false; }
				}
			}
			// During the climax no damage line plays in any mode.
			if (IsClimax) { return false; }
            // Battle 1 has no case here, so damage lines in that mode return false.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            MessageDelay = MyThink.BattleDirectiveAxe.MessageDelay;
                            _messageGuid = getDamageMessage(MyThink.Target);
                        }
                    }
                    break;
                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
                        {
                            MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
                            _messageGuid = getDamageMessage(MyThink.Target);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plays death message 15 in any of the three chapter 3 battle modes once that mode's start
        /// condition holds. It has no dead, damage or timer check and waits only for the previous
        /// line to end. MessageDelay is left unchanged.
        /// </summary>
        public bool setDeadMessage()
        {
            if (SingletonBehavior<MessageSystem>.Instance == null) return false;
            var _messageGuid = System.Guid.Empty;

            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    {
                        if (IsBattleStart == false) { return false; }
                        _messageGuid = getMessageID(15);
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            _messageGuid = getMessageID(15);
                        }
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
                        {
                            _messageGuid = getMessageID(15);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plays message 16, only in Battle 1 Final after the appear stage; every other mode
        /// returns false.
        /// </summary>
        public bool setProvokeMessage()
        {
            var _messageGuid = System.Guid.Empty;

            if (MyThink.Target == null) { return false; }
            if (MyStatus.IsDead) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            if (MyStatus.isEventActionActive) { return false; }
            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            if (!MessageDelayTimer.checkUpdate(false)) { return false; }

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            MessageDelay = MyThink.BattleDirectiveAxe.MessageDelay;
                            _messageGuid = getMessageID(16);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same gates as setProvokeMessage but plays message 17.
        /// </summary>
        public bool setPlayerGetOffMessage()
        {
            var _messageGuid = System.Guid.Empty;

            if (MyThink.Target == null) { return false; }
            if (MyStatus.IsDead) { return false; }
            if (InteractManager.IsNowInteract) { return false; }
            if (MyStatus.isEventActionActive) { return false; }
            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            if (!MessageDelayTimer.checkUpdate(false)) { return false; }

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            MessageDelay = MyThink.BattleDirectiveAxe.MessageDelay;
                            _messageGuid = getMessageID(17);
                        }
                    }
                    break;
            }

            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses and plays the enemy's idle or movement line for the current battle mode. For
        /// battle 2 and the Em8000 modes it also moves a scripted sequence kept in MessageStatus2
        /// or MessageStatusEm8000, by at most one step per call.
        /// </summary>
        bool setMessage()
        {
            if (SingletonBehavior<MessageSystem>.Instance == null) return false;
            var _messageGuid = System.Guid.Empty;

            if (MessageHandle != null && !MessageHandle.IsEnd()) { return false; }
            if (!MessageDelayTimer.checkUpdate(false)) { return false; }

            // The retired mode is rejected with an error log before any other check.
            if (MyThink.BattleMode == Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final) { via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!"); return false; }

            // The Em8000 modes follow Em8000ActionStatus instead of this enemy's own status. Lines
            // are blocked while that status is in a damage or dead state, unless the current tag
            // is Dead_A_0, so that tag's line can still play during the death.
            if (MyThink.BattleMode == Em3000Think.Mode.Em8000Hand 
                || MyThink.BattleMode == Em3000Think.Mode.Em8000Axe 
                || MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors)
            {
                if((Em8000ActionStatus.IsDamageAction || Em8000ActionStatus.IsDead || Em8000ActionStatus.IsDeadAction) && MessageStatusEm8000 != Em8000.Message.Tag.Dead_A_0) { return false; }
            }
            else
            {
                // Every other mode uses this enemy's own dead, damage, event and interaction
                // flags.
                if (MyStatus.IsDead || MyStatus.IsDamage) { return false; }
                if (MyStatus.isEventActionActive) { return false; }
                if (InteractManager.IsNowInteract) { return false; }
            }

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    {
						if (IsBattleStart == false) { return false; }
						// A cut leg silences battle 1 movement lines. Otherwise wandering gives
						// message 4, walking gives getWalkMessage with the anger flag, stepping in
						// gives 7, and any other movement state plays nothing.
						if (IsCutLeg) { return false; }
						MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                        if (IsWander)
                        {
                            _messageGuid = getMessageID(4);
                        }
                        else
                        {
                            if (IsWalk) _messageGuid = getWalkMessage(MyStatus.IsAnger);
                            else if (MyStatus.IsMoveStepIn) _messageGuid = getMessageID(7);
                        }
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle1Final:
                    {
                        if (IsBattleStart == false) { return false; }
                        // Climax and IsDrivePL silence this mode, and its lines also wait for
                        // MessageStatus1Final to reach AppearEnd.
                        if (IsClimax) { return false; }
                        if (IsDrivePL) { return false; }
                        if (MessageStatus1Final >= Goal.Chapter3Battle1Final.Message.AppearEnd)
                        {
                            MessageDelay = MyThink.BattleDirectiveAxe.MessageDelay;
                            if (hasNoHandGunBullet() && !IsMessageEnd)
                            {
                                _messageGuid = getMessageID(14); // handgun bullet is ended.
												 IsMessageEnd = true;
                            }
                            else
                            {
                                if (IsWalk) _messageGuid = getWalkMessage(MyStatus.IsAnger);
                                else if (MyStatus.IsMoveStepIn) _messageGuid = getMessageID(7);
                            }
                        }
                    }
                    break;

               	case Em3000Think.Mode.Chapter3Battle2:
				{
					if (IsBattleStart == false) { return false; }
					// Scripted opening of battle 2. Each call moves MessageStatus2 one stage
					// (AppearEnd → Battle1 → Battle2 → Battle3) and plays that stage's line. The <=
					// tests also catch values below each stage, so they depend on the enum order.
					if (MessageStatus2 <= Goal.Chapter3Battle2.Message.AppearEnd)
					{
						// The first two opening lines use MessageAppearDelay; the third and all
						// later lines use the regular MessageDelay.
						MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageAppearDelay;
						_messageGuid = via.gui.MsgID.c32_em3050_0203;
						MessageStatus2 = Goal.Chapter3Battle2.Message.Battle1;
					}
					else if (MessageStatus2 <= Goal.Chapter3Battle2.Message.Battle1)
					{
						MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageAppearDelay;
						_messageGuid = via.gui.MsgID.c32_em3050_0204;
						MessageStatus2 = Goal.Chapter3Battle2.Message.Battle2;
					}
					else if (MessageStatus2 <= Goal.Chapter3Battle2.Message.Battle2)
					{
						MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
						_messageGuid = via.gui.MsgID.c32_em3050_0205;
						MessageStatus2 = Goal.Chapter3Battle2.Message.Battle3;
					}
					else if (MessageStatus2 >= Goal.Chapter3Battle2.Message.Battle3)
					{
						MessageDelay = MyThink.BattleDirective.chapter3Battle2.MessageDelay;
						// After the opening, wandering takes priority over the out-of-ammo line,
						// which takes priority over walk and step-in lines. IsMessageEnd is the
						// same field used in Battle 1 Final, so message 14 plays at most once
						// across both modes while the flag stays set.
						if (IsWander)
						{
							_messageGuid = getMessageID(4);
						}
						else if(hasNoHandGunBullet() && !IsMessageEnd)
						{
							_messageGuid = getMessageID(14); // handgun bullet is ended.
							IsMessageEnd = true;
						}
						else
						{
							if (IsWalk) _messageGuid = getWalkMessage(MyStatus.IsAnger);
							else if (MyStatus.IsMoveStepIn) _messageGuid = getMessageID(7);
						}
					}
				}
				break;

                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                case Em3000Think.Mode.Em8000Scissors:
                    {
                        // None acts as the resting tag. While it is current, no Em8000
                        // line is started.
                        if (MessageStatusEm8000 != Em8000.Message.Tag.None)
                        {
                            // The message data maps the current tag to its line and to the tag
                            // that follows it. Storing the follow-up tag makes the next call play
                            // the next line of the chain, even if this line is never drawn. If no
                            // info exists for the tag, the tag stays and nothing plays.
                            // MessageDelay is not changed in these modes.
                            var _messageInfo = Em8000.Message.Em8000MessageData.getMessageInfo(MessageStatusEm8000);
                            if (_messageInfo != null)
                            {
                                _messageGuid = _messageInfo.GUID;
                                var _tag = Em8000.Message.Em8000MessageData.getConnectTag(_messageInfo);
                                MessageStatusEm8000 = _tag;
                            }
                        }
                    }
                    break;

                case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final: { via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!"); } break;
            }

            // Every path that found a line ends here. An empty GUID returns false and leaves
            // MessageHandle as it was, so the previous handle still governs the waits.
            if (_messageGuid != System.Guid.Empty)
            {
                var _drawMessageParam = new DrawMessageParam(GameObject, null);
                MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(_messageGuid, _drawMessageParam, true);
                return true;
            }
            return false;
        }
    }
}
