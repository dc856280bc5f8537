/*
 * Chooses how an enemy reacts to a hit. It picks a damage type, a small-damage motion index or a
 * knee-down type from the attacker's weapon group, the struck body part, the attacker's side
 * relative to the victim and a Damage.Mode. Each public entry that takes a damageOwner first runs
 * setupAditiveDamageInfo, which fills the shared MyAditiveDamageInfo with owners, components,
 * weapon group and three direction readings, and aborts when a piece is missing. The private
 * deciders then read that record and write the chosen Damage.Tag back into it. The WithMode
 * wrappers rely on that side effect: they run a decider, ignore its return and look the stored Tag
 * up in the Damage.Em8000DamageID tables.
 */
using System;
using System.Linq;
using via;
using via.physics;
using app.Collision;
using app.Em8000.Action;

namespace app.Em8000 {
	/// <summary>
	/// Keeps one reusable decision record per instance, so each public call overwrites the data of
	/// the previous one. A result read from the record is valid only until the next call runs setup
	/// again, and one decider should not serve two hits at the same time.
	/// </summary>
	public class Em8000DamageDecider {

		/// <summary>
		/// Scratch record rebuilt by setupAditiveDamageInfo on every public call. The deciders read
		/// its owners, parts and directions and write the chosen Tag into it for the WithMode table
		/// lookups.
		/// </summary>
		private Em8000AditiveDamageInfo							MyAditiveDamageInfo = new Em8000AditiveDamageInfo();
		/// <summary>
		/// Weapon ID lists that getWeaponGroup(WeaponID) checks in a fixed order to classify the
		/// attacker's right-hand weapon.
		/// </summary>
		private Em8000AditiveDamageInfo.WeaponGroupClass		MyWeaponGroup = new Em8000AditiveDamageInfo.WeaponGroupClass();
		/// <summary>
		/// Sentinel -1, returned for an unusable small-damage result or for a mode that no WithMode
		/// switch handles. Every valid small-damage index chosen below is zero or larger.
		/// </summary>
		private static readonly int InvalidID = ((-1));

        /**
		 * @brief Get damage type
		 * @param damageOwner
		 *   owner gameobject of the HitController component which detected CCBase
		 * @param damageInfo
		 * @param damageParts
		 */
        public Em8000Damage.Type getDamagetype(via.GameObject damageOwner, HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts, Damage.Mode mode = Damage.Mode.Scissors) {
            // Stays NoDamage when setup fails, and the failure is only logged. Inside
            // getDamagetype, mode (Scissors by default) is stored by setup and otherwise changes
            // the result only on the Corpsebag route.
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;
            if (this.setupAditiveDamageInfo(damageOwner, damageInfo, damageParts, mode) == true) {
                result = this.getDamagetype(mode);
            }
            else {
                via.debug.errorLine("[Em8000DamageDecider][getDamagetype]setup AditiveDamageInfo failed !!");
            }
            return result;
        }

        /// <summary>
        /// Runs the full decision only for its side effect on MyAditiveDamageInfo.Tag, then maps
        /// that Tag to an action type through the table for the given mode; the decided
        /// Em8000Damage.Type is discarded. A missing table entry gives 0, and a mode outside the
        /// four handled ones gives InvalidID (-1). If setup failed, the Tag looked up is whatever
        /// setup left before it stopped.
        /// </summary>
        public int getDamagetypeWithMode(via.GameObject damageOwner, HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts, Damage.Mode mode) {
            this.getDamagetype(damageOwner, damageInfo, damageParts, mode);
            // Common, Hand and Axe use tables that share the DamageActionInfoCommon type, while
            // Scissors has its own info type. Each case casts the entry's Type to int.
            switch (mode) {
                case Damage.Mode.Common:
                    Damage.Em8000DamageID.DamageActionInfoCommon commonAction = Damage.Em8000DamageID.getDamageActionInfoCommon( this.MyAditiveDamageInfo.Tag );
                    if (commonAction != null) {
                        return (int)commonAction.Type;
                    }
                    return 0;
                case Damage.Mode.Hand:
                    Damage.Em8000DamageID.DamageActionInfoCommon handAction = Damage.Em8000DamageID.getDamageActionInfoHand(this.MyAditiveDamageInfo.Tag);
                    if ( handAction != null ) {
                        return (int)handAction.Type;
                    }
                    return 0;
                case Damage.Mode.Axe:
                    Damage.Em8000DamageID.DamageActionInfoCommon axeAction = Damage.Em8000DamageID.getDamageActionInfoAxe( this.MyAditiveDamageInfo.Tag );
                    if( axeAction != null ){
                        return (int)axeAction.Type;
                    }
                    return 0;
                case Damage.Mode.Scissors:
                    Damage.Em8000DamageID.DamageActionInfoScissors scissorsAction = Damage.Em8000DamageID.getDamageActionInfoScissors( this.MyAditiveDamageInfo.Tag );
                    if (scissorsAction != null) {
                        return (int)scissorsAction.Type;
                    }
                    return 0;
				
            }

            return Em8000DamageDecider.InvalidID;
		}

		/// <summary>
		/// Gatekeeper for the full decision. When the victim's Status already reports IsDamage, the
		/// hit becomes NoDamage and the Tag is set to NoDamage to match, so a hit that lands during
		/// that state produces no new reaction. Otherwise the weapon group picks a route: Handgun
		/// and Melee go straight to the part-based choice, Shogtun and Saw add a distance test, and
		/// Stretcher and Corpsebag use their own rules. INVALID and None fall to the logged default
		/// and yield NoDamage without touching the Tag.
		/// </summary>
		private Em8000Damage.Type getDamagetype(Damage.Mode mode) {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

            if (this.isDamage() == true) {
                this.MyAditiveDamageInfo.Tag = Damage.Tag.NoDamage;
                return result;
            }

            switch (this.MyAditiveDamageInfo.AttackWeaponGroup) {
                case Em8000DamageDecider.WeaponGroup.Handgun:
                case Em8000DamageDecider.WeaponGroup.Melee:
                    result = this.getDamagetypeHandgun();
                    break;
                case Em8000DamageDecider.WeaponGroup.Shogtun:
                case Em8000DamageDecider.WeaponGroup.Saw:
                    result = this.getDamagetypeShotgun();
                    break;
                case Em8000DamageDecider.WeaponGroup.Stretcher:
                    result = this.getDamagetypeStretcher();
                    break;
                case Em8000DamageDecider.WeaponGroup.Corpsebag:
                    result = this.getDamagetypeCorpsebag(mode);
                    break;
                default:
                    via.debug.errorLine("[Em8000DamageDecider][getDamagetype]wrong case input in switch( MyAditiveDamageInfo.AttackWeaponID) !!");
                    break;
            }

            return result;
		}

		/// <summary>
		/// Handgun and Melee hits use the part-and-direction choice with no extra conditions.
		/// </summary>
		private Em8000Damage.Type getDamagetypeHandgun() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;
            result = this.getMidDamageType();
			
			return result;
		}

		private Em8000Damage.Type getDamagetypeStretcher() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;
            result = this.getMidDamageTypeByStretcher();

			return result;
		}

		/// <summary>
		/// The mode is passed through because the corpsebag choice depends on it rather than on the
		/// body part.
		/// </summary>
		private Em8000Damage.Type getDamagetypeCorpsebag(Damage.Mode mode) {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;
            result = this.getMidDamageTypeByCorpsebag( mode );

            return result;
		}

		/// <summary>
		/// Shogtun and Saw hits compare the owner-to-attacker distance with DistanceShort from the
		/// Think component's BattleScissors parameters. For example, with DistanceShort 3.0, a
		/// distance of 5.0 takes the first branch and a distance of 2.0 takes the direction switch.
		/// Both branches reach getMidDamageType for the four cardinal directions, which setup has
		/// already required, so the switch only adds an error log for other direction values.
		/// </summary>
		private Em8000Damage.Type getDamagetypeShotgun() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			// Needs DamageOwner and AttackOwner, both checked non-null in setup before this can
			// run.
			float distance = MathEx.distance(this.MyAditiveDamageInfo.DamageOwner,this.MyAditiveDamageInfo.AttackOwner);

			if(this.MyAditiveDamageInfo.Think.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort < distance){
                result = this.getMidDamageType();
			}
			else{
                switch (this.MyAditiveDamageInfo.Direction)
                {
                
                    case Em8000AditiveDamageInfo.DamageDirection.Front:
					case Em8000AditiveDamageInfo.DamageDirection.Back:
					case Em8000AditiveDamageInfo.DamageDirection.Left:
					case Em8000AditiveDamageInfo.DamageDirection.Right:
                        result = this.getMidDamageType();
                        break;

					case Em8000AditiveDamageInfo.DamageDirection.INVALID:
					case Em8000AditiveDamageInfo.DamageDirection.None:
					case Em8000AditiveDamageInfo.DamageDirection.SUM:
                    default:
                        via.debug.errorLine("[Em8000DamageDecider][getDamagetypeShotgun]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
                        
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Public mid-damage entry. Unlike getDamagetype, it skips the IsDamage gate and the
		/// shotgun distance test, so a hit during IsDamage still gets a type here. Stretcher and
		/// Corpsebag keep their special rules, and every other group, including INVALID and None,
		/// goes to part-based routing.
		/// </summary>
		public Em8000Damage.Type getMidDamageType(via.GameObject damageOwner,HitController.DamageInfo damageInfo,EnemyResistParameter.EnemyResistParts damageParts, Damage.Mode mode = Damage.Mode.Scissors){
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;
			
			if(this.setupAditiveDamageInfo(damageOwner,damageInfo,damageParts,mode) == true){
				switch(this.MyAditiveDamageInfo.AttackWeaponGroup){
					case Em8000DamageDecider.WeaponGroup.Stretcher:
						result = this.getMidDamageTypeByStretcher();
						break;
					case Em8000DamageDecider.WeaponGroup.Corpsebag:
						result = this.getMidDamageTypeByCorpsebag(mode);
						break;
					default:
						result = this.getMidDamageType();
						break;
				}
			}
			else{
				via.debug.errorLine("[Em8000DamageDecider][getMidDamageType]setup AditiveDamageInfo failed !!");
			}

			return result;
		}

		/// <summary>
		/// Same table lookup as getDamagetypeWithMode, but the Tag comes from getMidDamageType, so
		/// no IsDamage gate or distance test has shaped it. Returns 0 for a missing entry and
		/// InvalidID for a mode that is not listed.
		/// </summary>
		public int getMidDamagetypeWithMode(via.GameObject damageOwner, HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts, Damage.Mode mode ){
			this.getMidDamageType(damageOwner,damageInfo,damageParts,mode);

            switch (mode) {
                case Damage.Mode.Common:
                    Damage.Em8000DamageID.DamageActionInfoCommon commonAction = Damage.Em8000DamageID.getDamageActionInfoCommon( this.MyAditiveDamageInfo.Tag );
                    if (commonAction != null) {
                        return (int)commonAction.Type;
                    }
                    return 0;
                 case Damage.Mode.Hand:
                    Damage.Em8000DamageID.DamageActionInfoCommon handAction = Damage.Em8000DamageID.getDamageActionInfoHand( this.MyAditiveDamageInfo.Tag );
                    if (handAction != null) {
                        return (int)handAction.Type;
                    }
                    return 0;
                 case Damage.Mode.Axe:
                    Damage.Em8000DamageID.DamageActionInfoCommon axeAction = Damage.Em8000DamageID.getDamageActionInfoAxe( this.MyAditiveDamageInfo.Tag );
                    if( axeAction != null ){
                        return (int)axeAction.Type;
                    }
                    return 0;
                 case Damage.Mode.Scissors:
                    Damage.Em8000DamageID.DamageActionInfoScissors scissorsAction = Damage.Em8000DamageID.getDamageActionInfoScissors( this.MyAditiveDamageInfo.Tag );
                    if (scissorsAction != null) {
                        return (int)scissorsAction.Type;
                    }
                    return 0;
            }

            return Em8000DamageDecider.InvalidID;
		}

		/// <summary>
		/// Routes by body part: the head, the torso with both arms, and each leg have their own
		/// decider. Arms share the body reaction here, unlike the small-damage path, which gives
		/// them separate tables. Parts outside these ten log and return NoDamage with the Tag
		/// untouched.
		/// </summary>
		private Em8000Damage.Type getMidDamageType() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			switch(this.MyAditiveDamageInfo.DamageParts){
                case EnemyResistParameter.EnemyResistParts.Head:
                    result = this.getMidDamageTypeHead();
					break;
                case EnemyResistParameter.EnemyResistParts.Chest:
                case EnemyResistParameter.EnemyResistParts.Stomach:
                case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
                case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                case EnemyResistParameter.EnemyResistParts.RightLowerArm:
                    result = this.getMidDamageTypeBody();
					break;
                case EnemyResistParameter.EnemyResistParts.LeftUpperLeg:
                case EnemyResistParameter.EnemyResistParts.LeftLowerLeg:
                    result = this.getMidDamageTypeLeftLeg();
					break;
                case EnemyResistParameter.EnemyResistParts.RightUpperLeg:
                case EnemyResistParameter.EnemyResistParts.RightLowerLeg:
                    result = this.getMidDamageTypeRightLeg();
					break;
				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageType]wrong case input in switch( MyAditiveDamageInfo.DamageParts) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// A stretcher hit on the Head returns NoDamage and leaves the Tag as it was. Leg hits and
		/// torso or arm hits both use the body reaction, so each listed non-head part maps to the
		/// Mid_Body tag for Direction. Example: a left-leg hit from Back gives Mid_Body_B and
		/// MBodyB.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeByStretcher(){
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			switch(this.MyAditiveDamageInfo.DamageParts){
                case EnemyResistParameter.EnemyResistParts.Head:
                    result = Em8000Damage.Type.NoDamage;
					break;

                case EnemyResistParameter.EnemyResistParts.LeftUpperLeg:
                case EnemyResistParameter.EnemyResistParts.LeftLowerLeg:
                case EnemyResistParameter.EnemyResistParts.RightUpperLeg:
                case EnemyResistParameter.EnemyResistParts.RightLowerLeg:
                    result = this.getMidDamageTypeBody();
                    break;

                case EnemyResistParameter.EnemyResistParts.Chest:
                case EnemyResistParameter.EnemyResistParts.Stomach:
                case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
                case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                case EnemyResistParameter.EnemyResistParts.RightLowerArm:
                    result = this.getMidDamageTypeBody();
					break;

				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageType]wrong case input in switch( MyAditiveDamageInfo.DamageParts) !!");
					break;
			}

			return result;
		}
		
		/// <summary>
		/// Corpsebag hits ignore the body part and use only the left/right reading. Hand and Axe
		/// give a body reaction on that side and Scissors gives a head reaction; for example, a
		/// Scissors hit with DirectionLeftRight Left gives Mid_Head_L and MHeadL. Common, or any
		/// other mode, matches no case and returns NoDamage with no log and no Tag change.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeByCorpsebag(Damage.Mode mode){
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			switch (mode) {
			case Damage.Mode.Hand:
			case Damage.Mode.Axe:
				// After a successful setup only Left or Right can reach this switch, because setup
				// rejects every other value of DirectionLeftRight.
				switch(this.MyAditiveDamageInfo.DirectionLeftRight) {
				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_L;
					result = Em8000Damage.Type.MBodyL;
					break;
				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_R;
					result = Em8000Damage.Type.MBodyR;
					break;
				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageTypeByCorpsebag]wrong case input in switch( MyAditiveDamageInfo.DirectionLeftRight) !!");
					break;
				}
				break;
			case Damage.Mode.Scissors:
				switch (this.MyAditiveDamageInfo.DirectionLeftRight) {
				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_L;
					result = Em8000Damage.Type.MHeadL;
					break;
				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_R;
					result = Em8000Damage.Type.MHeadR;
					break;
				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageTypeByCorpsebag]wrong case input in switch( MyAditiveDamageInfo.DirectionLeftRight) !!");
					break;
				}
				break;
			}

			return result;
		}

		/// <summary>
		/// Head reaction chosen by the main direction. A frontal hit is split by DirectionLeftRight
		/// into the FL or FR tag, while the returned type is MHeadF in both cases. Back, left and
		/// right map one-to-one to tag and type.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeHead() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			switch(this.MyAditiveDamageInfo.Direction){
				case Em8000AditiveDamageInfo.DamageDirection.Front:
					if(Em8000AditiveDamageInfo.DamageDirection.Left == this.MyAditiveDamageInfo.DirectionLeftRight){
						this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_FL;
					}
					else{
						this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_FR;
					}
                    result = Em8000Damage.Type.MHeadF;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_B;
                    result = Em8000Damage.Type.MHeadB;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_L;
                    result = Em8000Damage.Type.MHeadL;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Head_R;
                    result = Em8000Damage.Type.MHeadR;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageTypeHead]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Body reaction for torso and arm hits, and for stretcher leg hits. Each of the four
		/// directions sets the matching Mid_Body tag and type, and any other value logs and returns
		/// NoDamage with the Tag untouched.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeBody() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			switch(this.MyAditiveDamageInfo.Direction){
				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_F;
                    result = Em8000Damage.Type.MBodyF;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_B;
					result = Em8000Damage.Type.MBodyB;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_L;
					result = Em8000Damage.Type.MBodyL;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Body_R;
					result = Em8000Damage.Type.MBodyR;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getMidDamageTypeRightArm]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Leg reactions ignore direction: any hit on the upper or lower left leg sets Mid_Leg_L
		/// and MidLegLC32F.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeLeftLeg() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Leg_L;
			result = Em8000Damage.Type.MidLegLC32F;
				
			return result;
		}

		/// <summary>
		/// Mirror of the left-leg case: any right-leg hit sets Mid_Leg_R and MidLegRC32F.
		/// </summary>
		private Em8000Damage.Type getMidDamageTypeRightLeg() {
            Em8000Damage.Type result = Em8000Damage.Type.NoDamage;

			this.MyAditiveDamageInfo.Tag = Damage.Tag.Mid_Leg_R;
			result = Em8000Damage.Type.MidLegRC32F;

			return result;
		}

		/// <summary>
		/// Public small-damage entry. Returns the index chosen by the private decider, or InvalidID
		/// when setup fails. Choosing the index also leaves the matching Small_ tag in
		/// MyAditiveDamageInfo, which getSmallDamagetypeWithMode reads.
		/// </summary>
		public int getSmallDamageID(via.GameObject damageOwner, HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts, Damage.Mode mode = Damage.Mode.Scissors) {
			int result = Em8000DamageDecider.InvalidID;
			
			if(this.setupAditiveDamageInfo(damageOwner, damageInfo, damageParts, mode) == true) {
				result = this.getSmallDamageID();
			}
			else {
				via.debug.errorLine("[Em8000DamageDecider][getSmallDamageID]setup AditiveDamageInfo failed !!");
			}

			return result;
		}

		/// <summary>
		/// Ignores the numeric index and instead looks up motion info by mode and the stored Tag.
		/// It returns the entry's MotionID, or 0 when the table has none. No IsDamage gate applies
		/// on this path.
		/// </summary>
		public int getSmallDamagetypeWithMode(via.GameObject damageOwner,HitController.DamageInfo damageInfo,EnemyResistParameter.EnemyResistParts damageParts,Damage.Mode mode){
			this.getSmallDamageID(damageOwner,damageInfo,damageParts,mode);
			
			Damage.Em8000DamageID.DamageMotionInfo motionInfo = Damage.Em8000DamageID.getDamageMotionInfo( mode, this.MyAditiveDamageInfo.Tag );
			if( motionInfo != null ){
				return motionInfo.MotionID;
			}
			return 0;
		}

		/// <summary>
		/// A victim whose action status reports a knee-down action takes the knee-down variants
		/// whatever part was hit; the null test on Em8000ActionStatus lets a victim without that
		/// status fall through to the part tables. Otherwise each body part has its own direction
		/// table. Arms and legs are split by side, and the upper and lower halves of a limb share
		/// one table.
		/// </summary>
		private int getSmallDamageID() {
			int result = Em8000DamageDecider.InvalidID;

			if(this.MyAditiveDamageInfo.Action.Em8000ActionStatus != null && this.MyAditiveDamageInfo.Action.Em8000ActionStatus.IsKneeDownAction) {
				result = this.getSmallDamageIDKneeDown();
			}
			else {
				switch(this.MyAditiveDamageInfo.DamageParts) {
                    case EnemyResistParameter.EnemyResistParts.Head:
						result = this.getSmallDamageIDHead();
						break;
                    case EnemyResistParameter.EnemyResistParts.Chest:
						result = this.getSmallDamageIDChest();
						break;
                    case EnemyResistParameter.EnemyResistParts.Stomach:
						result = this.getSmallDamageIDStomach();
						break;
                    case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                    case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
						result = this.getSmallDamageIDLeftArm();
						break;
                    case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                    case EnemyResistParameter.EnemyResistParts.RightLowerArm:
						result = this.getSmallDamageIDRightArm();
						break;
                    case EnemyResistParameter.EnemyResistParts.LeftUpperLeg:
                    case EnemyResistParameter.EnemyResistParts.LeftLowerLeg:
						result = this.getSmallDamageIDLeftLeg();
						break;
                    case EnemyResistParameter.EnemyResistParts.RightUpperLeg:
                    case EnemyResistParameter.EnemyResistParts.RightLowerLeg:
						result = this.getSmallDamageIDRightLeg();
						break;
					default:
						via.debug.errorLine("[Em8000DamageDecider][getSmallDamageID]wrong case input in switch( MyAditiveDamageInfo.DamageParts) !!");
						break;
				}
			}

			// InvalidID here means the part or direction was not handled, and it is logged once
			// more at this level.
			if(Em8000DamageDecider.InvalidID == result) {
				via.debug.errorLine("[Em8000DamageDecider][getSmallDamageID]output is InvalidID");
			}

			return result;
		}

		/// <summary>
		/// All four knee-down directions return index 0, and only the Tag tells them apart. A
		/// caller that needs the direction must read the Tag, as getSmallDamagetypeWithMode does.
		/// </summary>
		private int getSmallDamageIDKneeDown() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_KneeBreak_F;
					result = 0;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_KneeBreak_B;
					result = 0;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_KneeBreak_L;
					result = 0;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_KneeBreak_R;
					result = 0;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDHead]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Head indices 0 to 3 follow Front, Back, Left, Right. Index 0 is shared with the
		/// knee-down results, so the index alone does not show which table was used.
		/// </summary>
		private int getSmallDamageIDHead() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Head_F;
					result = 0;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Head_B;
					result = 1;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Head_L;
					result = 2;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Head_R;
					result = 3;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDHead]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Front and back chest hits are split by DirectionLeftRight. Worked case: Front with Left
		/// gives Small_Chest_FL and 4, Front with Right gives FR and 5, and Back gives 86 or 87,
		/// outside the 0 to 27 run the other small tables use. Left and right hits give 6 and 7
		/// without a split.
		/// </summary>
		private int getSmallDamageIDChest() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
					if(Em8000AditiveDamageInfo.DamageDirection.Left == this.MyAditiveDamageInfo.DirectionLeftRight) {
                        this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_FL;
						result = 4;
					}
					else {
                        this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_FR;
						result = 5;
					}
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
					if(Em8000AditiveDamageInfo.DamageDirection.Left == this.MyAditiveDamageInfo.DirectionLeftRight) {
                        this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_BL;
						result = 86;
					}
					else {
                        this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_BR;
						result = 87;
					}
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_L;
					result = 6;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Chest_R;
					result = 7;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDChest]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Stomach indices 8 to 11, in Front, Back, Left, Right order.
		/// </summary>
		private int getSmallDamageIDStomach() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {

				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Stomach_F;
					result = 8;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Stomach_B;
					result = 9;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Stomach_L;
					result = 10;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_Stomach_R;
					result = 11;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDStomach]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Left arm indices 12 to 15 in the same order, shared by the upper and lower arm.
		/// </summary>
		private int getSmallDamageIDLeftArm() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftArm_F;
					result = 12;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftArm_B;
					result = 13;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftArm_L;
					result = 14;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftArm_R;
					result = 15;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDLeftArm]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Right arm indices 16 to 19, shared by the upper and lower arm.
		/// </summary>
		private int getSmallDamageIDRightArm() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightArm_F;
					result = 16;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightArm_B;
					result = 17;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightArm_L;
					result = 18;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
                    this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightArm_R;
					result = 19;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDRightArm]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Left leg indices 20 to 23. Unlike the mid path, small leg reactions depend on direction.
		/// </summary>
		private int getSmallDamageIDLeftLeg() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftLeg_F;
					result = 20;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftLeg_B;
					result = 21;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftLeg_L;
					result = 22;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_LeftLeg_R;
					result = 23;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDLeftLeg]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Right leg indices 24 to 27, which end the contiguous run that starts at the head's 0.
		/// </summary>
		private int getSmallDamageIDRightLeg() {
            int result = Em8000DamageDecider.InvalidID;

			switch(this.MyAditiveDamageInfo.Direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightLeg_F;
					result = 24;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Back:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightLeg_B;
					result = 25;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Left:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightLeg_L;
					result = 26;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.Right:
					this.MyAditiveDamageInfo.Tag = Damage.Tag.Small_RightLeg_R;
					result = 27;
					break;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					via.debug.errorLine("[Em8000DamageDecider][getSmallDamageIDRightLeg]wrong case input in switch( MyAditiveDamageInfo.Direction) !!");
					break;
			}

			return result;
		}

		/// <summary>
		/// Chooses a knee-down type from the attacker's side alone, with no setup and no shared
		/// state, so it can be called apart from the other deciders. It expects attackOwner to be
		/// set, because the direction test reads its Transform. Scissors mode picks the plain From
		/// variants and every other mode picks the Axe variants; for example, an attack from the
		/// left in Hand mode gives AxeFromL.
		/// </summary>
		public Em8000KneeDown.Type getKneeDownType(via.GameObject damageOwner,HitController.DamageInfo damageInfo, Damage.Mode mode) {
			Em8000KneeDown.Type result = Em8000KneeDown.Type.AxeFromB;

			switch(this.getDamageDirection(damageOwner,damageInfo)){
			case Em8000AditiveDamageInfo.DamageDirection.Front:
				if (mode != Damage.Mode.Scissors) {
					result = Em8000KneeDown.Type.AxeFromF;
				} else {
	                result = Em8000KneeDown.Type.FromF;
				}
				break;

			case Em8000AditiveDamageInfo.DamageDirection.Back:
				if (mode != Damage.Mode.Scissors) {
					result = Em8000KneeDown.Type.AxeFromB;
				} else {
				    result = Em8000KneeDown.Type.FromB;
				}
                break;

			case Em8000AditiveDamageInfo.DamageDirection.Left:
				if( mode != Damage.Mode.Scissors ){
					result = Em8000KneeDown.Type.AxeFromL;
				}else{
					result = Em8000KneeDown.Type.FromL;
				}
				break;

			case Em8000AditiveDamageInfo.DamageDirection.Right:
				if (mode != Damage.Mode.Scissors) { 
					result = Em8000KneeDown.Type.AxeFromR;
				} else {
					result = Em8000KneeDown.Type.FromR;
				}
                break;

            // getDamageDirection returns None when no quadrant test matches, and that case falls
            // back to AxeFromB whatever the mode.
            default:
                via.debug.errorLine("[" + this.GetType().ToString() + "]wrong case input int getDamageDirection() !! : use Em8000KneeDown.Type.DromB");

                result = Em8000KneeDown.Type.AxeFromB;
				break;
			}

			return result;
		}

		/// <summary>
		/// Only Scissors mode gives Small, and every other mode gives AxeSmall. The initial value
		/// matches the non-Scissors branch, so AxeSmall is also the default.
		/// </summary>
		public Em8000KneeDown.Type getSmallKneeDownType( Damage.Mode mode) {
			Em8000KneeDown.Type result = Em8000KneeDown.Type.AxeSmall;
			if (mode != Damage.Mode.Scissors) {
				result = Em8000KneeDown.Type.AxeSmall;
			}else{
				result = Em8000KneeDown.Type.Small;
			}
			return result;
		}

		/// <summary>
		/// Classifies the attacker. INVALID marks an attacker with no EquipManager and no Stretcher
		/// or Corpsebag component, and None marks an equipped weapon found in no list of
		/// MyWeaponGroup. Both end as NoDamage in getDamagetype.
		/// </summary>
		public enum WeaponGroup {
            INVALID = -1,
			None = 0,
			Handgun,
			Shogtun,
			Melee,
			Saw,
			Stretcher,
			Corpsebag,
			SUM,
		}



		/// <summary>
		/// Public, so other code can classify an attacker without running a full decision. With an
		/// EquipManager, the right-hand weapon ID decides the group. Without one, a Stretcher
		/// component is checked before a Corpsebag component, so an owner carrying both counts as
		/// Stretcher.
		/// </summary>
		public Em8000DamageDecider.WeaponGroup getWeaponGroup(HitController.DamageInfo damageInfo){
			Em8000DamageDecider.WeaponGroup result = Em8000DamageDecider.WeaponGroup.None;

			EquipManager equipManager = damageInfo.attackOwner.getComponent<EquipManager>();
			if(null == equipManager) {
                Stretcher stretcher = damageInfo.attackOwner != null ? damageInfo.attackOwner.getComponent<Stretcher>() : null;
				if(null != stretcher) {
					return Em8000DamageDecider.WeaponGroup.Stretcher;
				}
                
				app.Em3000.Em8000Corpsebag corpsebag = damageInfo.attackOwner != null ? damageInfo.attackOwner.getComponent<app.Em3000.Em8000Corpsebag>() : null;
				if(null != corpsebag) {
					return Em8000DamageDecider.WeaponGroup.Corpsebag;
				}

				result = Em8000DamageDecider.WeaponGroup.INVALID;
			}
			else {
				// Only the right-hand weapon ID is read; other slots do not affect the group.
				result = this.getWeaponGroup(equipManager.equipWeaponIdRight);
			}

			return result;
		}

		/// <summary>
		/// Rebuilds MyAditiveDamageInfo for one hit and reports whether the deciders may use it.
		/// init runs before any field is refilled, and a failing step returns at once, leaving the
		/// later fields unset. Order matters: AttackOwner is checked before getWeaponGroup, and the
		/// direction tests read its Transform. A missing owner, Status, Think or Action, or an
		/// unusable direction returns false; a None group is only logged and INVALID is not logged,
		/// so setup still succeeds for both.
		/// </summary>
		private bool setupAditiveDamageInfo(via.GameObject damageOwner,HitController.DamageInfo damageInfo,EnemyResistParameter.EnemyResistParts damageParts,Damage.Mode mode) {
			this.MyAditiveDamageInfo.init();

			this.MyAditiveDamageInfo.DamageOwner = damageOwner;
			if(null == this.MyAditiveDamageInfo.DamageOwner) {
				via.debug.errorLine("MyAditiveDamageInfo.DamageOwner is null !!");
				return false;
			}

			this.MyAditiveDamageInfo.AttackOwner = damageInfo.attackOwner;
			if(null == this.MyAditiveDamageInfo.AttackOwner) {
				via.debug.errorLine("MyAditiveDamageInfo.AttackOwner is null !!");
				return false;
			}

			this.MyAditiveDamageInfo.DamageParts = damageParts;

			EquipManager equipManager = damageInfo.attackOwner.getComponent<EquipManager>();

			// AttackWeaponID falls back to WeaponID.Etc for attackers without an EquipManager,
			// which covers each Stretcher or Corpsebag attacker. The group computed next does not
			// read this field.
			if (equipManager == null) {
				this.MyAditiveDamageInfo.AttackWeaponID = WeaponID.Etc;

			} else {
				this.MyAditiveDamageInfo.AttackWeaponID = equipManager.equipWeaponIdRight;

			}

			this.MyAditiveDamageInfo.AttackWeaponGroup = this.getWeaponGroup(damageInfo);
			if(Em8000DamageDecider.WeaponGroup.None == this.MyAditiveDamageInfo.AttackWeaponGroup) {
				via.debug.errorLine("MyAditiveDamageInfo.AttackWeaponGroup is None !! : " + this.MyAditiveDamageInfo.AttackWeaponGroup);
			}

			this.MyAditiveDamageInfo.Status = damageOwner.getComponent<Em3000Status>();
			if(null == this.MyAditiveDamageInfo.Status) {
				via.debug.errorLine("MyAditiveDamageInfo.Status is null !!");
				return false;
			}

			this.MyAditiveDamageInfo.Think = damageOwner.getComponent<Em3000Think>();
			if(null == this.MyAditiveDamageInfo.Think) {
				via.debug.errorLine("MyAditiveDamageInfo.Think is null !!");
				return false;
			}

			this.MyAditiveDamageInfo.Action = damageOwner.getComponent<app.Em3000.Em3000ActionController>();
			if(null == this.MyAditiveDamageInfo.Action) {
				via.debug.errorLine("MyAditiveDamageInfo.Action is null !!");
				return false;
			}

			// Main four-way direction. None, returned when no quadrant test matched, fails setup
			// here.
			this.MyAditiveDamageInfo.Direction = this.getDamageDirection(damageOwner,damageInfo);
			if(false == this.isValidDirection(this.MyAditiveDamageInfo.Direction)) {
				via.debug.errorLine("MyAditiveDamageInfo.Direction is invalid !! : " + this.MyAditiveDamageInfo.Direction);
				return false;
			}

			// Two-way reading. isValidDirection is given Left and Right as exclusions, so only
			// Front or Back passes.
			this.MyAditiveDamageInfo.DirectionFrontBack = this.getDamageDirectionFrontBack(damageOwner,damageInfo);
			if(false == this.isValidDirection(this.MyAditiveDamageInfo.DirectionFrontBack,new Em8000AditiveDamageInfo.DamageDirection[]{Em8000AditiveDamageInfo.DamageDirection.Left,Em8000AditiveDamageInfo.DamageDirection.Right})) {
				via.debug.errorLine("MyAditiveDamageInfo.DirectionFrontBack is invalid !! : " + this.MyAditiveDamageInfo.DirectionFrontBack);
				return false;
			}

			// Two-way reading that splits frontal head and chest hits and picks the corpsebag
			// side. Front and Back are excluded, so only Left or Right passes.
			this.MyAditiveDamageInfo.DirectionLeftRight = this.getDamageDirectionLeftRight(damageOwner,damageInfo);
			if(false == this.isValidDirection(this.MyAditiveDamageInfo.DirectionLeftRight,new Em8000AditiveDamageInfo.DamageDirection[]{Em8000AditiveDamageInfo.DamageDirection.Front,Em8000AditiveDamageInfo.DamageDirection.Back})) {
				via.debug.errorLine("MyAditiveDamageInfo.DirectionLeftRight is invalid !! : " + this.MyAditiveDamageInfo.DirectionLeftRight);
				return false;
			}

			this.MyAditiveDamageInfo.Mode = mode;

			return true;
		}

		/// <summary>
		/// Accepts a direction only if it is one of the four cardinals and not in the optional
		/// exclusion list, and a null list means no exclusions. The exclusion loop runs first, so
		/// for example Left with exclusions {Left, Right} is rejected before the switch could
		/// accept it.
		/// </summary>
		private bool isValidDirection(Em8000AditiveDamageInfo.DamageDirection direction, Em8000AditiveDamageInfo.DamageDirection[] invalidDirection = null) {
			if(null != invalidDirection) {
				for(int i = 0; i < invalidDirection.Length; ++i) {
                    if (invalidDirection[i] == direction) {
						return false;
					}
				}
			}

			switch(direction) {
				case Em8000AditiveDamageInfo.DamageDirection.Front:
				case Em8000AditiveDamageInfo.DamageDirection.Back:
				case Em8000AditiveDamageInfo.DamageDirection.Left:
				case Em8000AditiveDamageInfo.DamageDirection.Right:
					return true;

				case Em8000AditiveDamageInfo.DamageDirection.INVALID:
				case Em8000AditiveDamageInfo.DamageDirection.None:
				case Em8000AditiveDamageInfo.DamageDirection.SUM:
				default:
					return false;
			}
		}

		/// <summary>
		/// The first matching list wins, in the order Handgun, Shotgun, Melee, Saw, so an ID
		/// present in two lists takes the earlier group. Stretcher and Corpsebag are never returned
		/// here because they are detected by component, not by weapon ID.
		/// </summary>
		private Em8000DamageDecider.WeaponGroup getWeaponGroup(WeaponID weaponID) {
			if(true == this.MyWeaponGroup.Handgun.Contains(weaponID)) {
				return Em8000DamageDecider.WeaponGroup.Handgun;
			}
			if(true == this.MyWeaponGroup.Shotgun.Contains(weaponID)) {
				return Em8000DamageDecider.WeaponGroup.Shogtun;
			}
			if(true == this.MyWeaponGroup.Melee.Contains(weaponID)) {
				return Em8000DamageDecider.WeaponGroup.Melee;
			}
			if(true == this.MyWeaponGroup.Saw.Contains(weaponID)) {
				return Em8000DamageDecider.WeaponGroup.Saw;
			}

			return Em8000DamageDecider.WeaponGroup.None;
		}

		/// <summary>
		/// Tests the attacker's position against the victim's Transform with a 90 degree angle, in
		/// the order front, back, left, right, and keeps the first match. If none of the four tests
		/// matches, None is returned and setup rejects the hit.
		/// </summary>
		private Em8000AditiveDamageInfo.DamageDirection getDamageDirection(via.GameObject damageOwner,HitController.DamageInfo damageInfo) {
			Em8000AditiveDamageInfo.DamageDirection damageDirection = Em8000AditiveDamageInfo.DamageDirection.None;

			// Front/Back/Left/Right
			if(true == MathEx.isFrontDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f)) {
				damageDirection = Em8000AditiveDamageInfo.DamageDirection.Front;
			}
			else if(true == MathEx.isBackDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f)) {
				damageDirection = Em8000AditiveDamageInfo.DamageDirection.Back;
			}
			else if(true == MathEx.isLeftDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f)) {
				damageDirection = Em8000AditiveDamageInfo.DamageDirection.Left;
			}
			else if(true == MathEx.isRightDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f)) {
				damageDirection = Em8000AditiveDamageInfo.DamageDirection.Right;
			}

			return damageDirection;
		}

		/// <summary>
		/// Uses a 180 degree angle, twice the four-way value, and treats every position that fails
		/// the front test as Back, so the result is never None.
		/// </summary>
		private Em8000AditiveDamageInfo.DamageDirection getDamageDirectionFrontBack(via.GameObject damageOwner,HitController.DamageInfo damageInfo) {
			Em8000AditiveDamageInfo.DamageDirection damageDirectionFrontBack = Em8000AditiveDamageInfo.DamageDirection.None;

            // Front/Back
			if (true == MathEx.isFrontDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f * 2.0f)) {
				damageDirectionFrontBack = Em8000AditiveDamageInfo.DamageDirection.Front;
			}
			else {
				damageDirectionFrontBack = Em8000AditiveDamageInfo.DamageDirection.Back;
			}

			return damageDirectionFrontBack;
		}

		/// <summary>
		/// Same 180 degree scheme for the side: any position that fails the left test counts as
		/// Right, so even a hit from straight ahead gets a side for the head and chest splits.
		/// </summary>
		private Em8000AditiveDamageInfo.DamageDirection getDamageDirectionLeftRight(via.GameObject damageOwner,HitController.DamageInfo damageInfo) {
			Em8000AditiveDamageInfo.DamageDirection damageDirectionLeftRight = Em8000AditiveDamageInfo.DamageDirection.None;

            // Left/Right
			if(true == MathEx.isLeftDeg(damageOwner.Transform,damageInfo.attackOwner.Transform.Position,90.0f * 2.0f)) {
				damageDirectionLeftRight = Em8000AditiveDamageInfo.DamageDirection.Left;
			}
			else {
				damageDirectionLeftRight = Em8000AditiveDamageInfo.DamageDirection.Right;
			}

			return damageDirectionLeftRight;
		}
		
		private bool isStepIn() {
			if(null == this.MyAditiveDamageInfo.Status) {
				return false;
			}

			return this.MyAditiveDamageInfo.Status.IsMoveStepIn;
		}

		/// <summary>
		/// Reads the victim's IsDamage flag from the Status captured during setup, and reports
		/// false when there is no Status. getDamagetype uses it to turn a hit into NoDamage.
		/// </summary>
		private bool isDamage() {
			if(null == this.MyAditiveDamageInfo.Status) {
				return false;
			}

			return this.MyAditiveDamageInfo.Status.IsDamage;
		}
	}
}
