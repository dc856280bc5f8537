//-----------------------------------------------------------------------
//   DamageController.Unit.cs
//   
//-----------------------------------------------------------------------


using System;
using via;
using via.attribute;
using app.Collision;

namespace app
{
	/// <summary>
	/// ダメージ量管理
	/// </summary>
	public partial class DamageController : DoomsUpdater
	{
		//--------
		// ethreal

		public float maxHealth
		{
			get { return this.HealthInfo.maxHealth; }
		}
		public float health
		{
			get { return this.HealthInfo.health; }
		}
		public float normalizedHealth
		{ get { return this.HealthInfo.normalizedHealth; } }
		/// <summary>
		/// Dead means health at or below zero, but addDamageCore only refuses new damage once
		/// health is below zero, so a target at exactly 0 still records hits and each one is routed
		/// to doDie.
		/// </summary>
		public bool isDead
		{ get { return this.HealthInfo.health <= 0.0f; } }
		/// <summary>
		/// Damage and death permission default to allowed here and are meant to be narrowed by
		/// overrides; canDamage and canDie in the other partial call these.
		/// </summary>
		public virtual bool isEnableDamage { get { return true; } }
		public virtual bool isEnableDamageByDamageInfo( HitController.DamageInfo damageInfo )
		{ return this.isEnableDamage; }

		/// <summary>
		/// ダメージ情報があるかどうか
		/// </summary>
		public bool hasDamage { get { return DamageRecords.Count > 0 || ManualDamageRecords.Count > 0; } }

		/// <summary>
		/// とりあえずダメージ情報を1つ取得する
		/// </summary>
		public DamageRecord getDamageRecord()
		{
			// Manual records win: FindLast gives the most recent non-null manual record, and only
			// when none exists does it fall back to the latest hit record, so the result is null
			// when both lists are empty.
			DamageRecord damageRecord = ManualDamageRecords
										.FindLast( delegate ( DamageRecord r )
										{
											return r != null;
										} );
			if ( damageRecord == null )
			{
				damageRecord = DamageRecords
							   .FindLast( delegate ( DamageRecord r )
							   {
								   return r != null;
							   } );
			}
			return damageRecord;
		}

		/// <summary>
		/// ダメージ情報を取得する
		/// </summary>
		/// <param name="attackOwner">アタッカー</param>
		/// <returns></returns>
		public DamageRecord findDamageRecord( GameObject attackOwner )
		{
			// Only hit records are searched, and Find returns the first record whose attack owner
			// matches; a null owner returns null without searching.
			if ( attackOwner != null )
			{
				return DamageRecords
						.Find( delegate ( DamageRecord r )
						{
							return r.DamageInfo.attackOwner == attackOwner;
						} );
			}
			return null;
		}

		public virtual bool isEnableDie
		{
			get
			{
				// Dying needs a character status that allows damage reactions; without a status
				// this is false.
				if ( CharacterStatus != null && CharacterStatus.isEnableDamageReaction )
				{
					return true;
				}
				return false;
			}
		}
		public virtual bool isEnableDieByDamageInfo( HitController.DamageInfo damageInfo )
		{
			return this.isEnableDie;
		}

		/// <summary>
		/// Set by reserveGrapple and cleared in doUpdate after a frame's damage has been handled,
		/// so it covers at most one processed damage frame.
		/// </summary>
		public bool isReservedToGrapple { get; private set; }

		/// <summary>
		/// Zero means no sound: requestDamageSE triggers nothing when the chosen hash is 0, so a
		/// derived class must override this to get a damage sound.
		/// </summary>
		protected virtual uint damageSETriggerHash
		{
			get
			{
				return 0;
			}
		}
		protected virtual uint damageSETriggerHashOnGuard
		{
			get
			{
				return 0;
			}
		}

		public HitController.DamageInfo.Scale damageScale
		{
			get { return this.DamageScale; }
		}
		
		public HitController.DamageInfo.Type damageType
		{
			get { return this.DamageType; }
		}
		
		public HitController.DamageInfo.Attribution damageAttribution
		{
			get { return this.DamageAttribution; }
		}

		//---------------
		// static interface

		public static HitController.DamageInfo newFakeDamageInfo( float damegeValue, GameObject attackObject, GameObject damageObject )
		{
			// Damage and DamageMax get the same value and every joint is the root joint of its
			// object; both objects must be non-null because their Transform is read.
			HitController.DamageInfo damageInfo = new HitController.DamageInfo
			{
				Damage = damegeValue,
				DamageMax = damegeValue,

				AttackGameObject = attackObject,
				AttackJointA = attackObject.Transform.getJointByHash( HumanJoint.Hash.root ),
				AttackJointB = attackObject.Transform.getJointByHash( HumanJoint.Hash.root ),
				AttackUserData = new AttackUserData(),

				DamageGameObject = damageObject,
				DamageJointA = damageObject.Transform.getJointByHash( HumanJoint.Hash.root ),
				DamageJointB = damageObject.Transform.getJointByHash( HumanJoint.Hash.root ),
				DamageUserData = new DamageUserData(),
			};
			return damageInfo;
		}


		public HealthInfo getHealthInfo()
		{
			// Returns a clone, so a caller changing the result does not change this controller's
			// health.
			return this.HealthInfo.Clone();
		}

		/// <param name="health"></param>
		public void setHealth( float health, float maxHealth = -1.0f )
		{
			// A maxHealth of zero or less, such as the default -1, keeps the current maximum;
			// health is not clamped, so setHealth(150) with a maximum of 100 stores 150.
			if ( maxHealth > 0.0f )
			{
				this.HealthInfo.maxHealth = maxHealth;
			}
			this.HealthInfo.health = health;
		}
        public void recoveryHealth(float health)
        {
            // No clamping: 90 health plus 20 gives 110 even when the maximum is 100.
            this.HealthInfo.health += health;
        }

		public void recoveryHealthAll( float maxHealth = -1.0f )
		{
			if ( maxHealth > 0.0f )
			{
				this.HealthInfo.maxHealth = maxHealth;
			}
			// For example recoveryHealthAll(200) sets both maximum and health to 200, while
			// recoveryHealthAll() refills to the existing maximum.
			this.HealthInfo.health = this.HealthInfo.maxHealth;

			debug.traceLine( "HealthInfo.health " + this.HealthInfo.health + " Max " + this.HealthInfo.maxHealth );
		}

		public DamageRecord addHitDamage( HitController.DamageInfo damageInfo )
		{
			// Hit records come from DamageControllerHelper each update; unlike addManualDamage, no
			// lock is taken here.
			DamageRecord damageRecord = addDamageCore( damageInfo, DamageRecord.DamageType.Hit );
			if ( damageRecord != null )
			{
				DamageRecords.Add( damageRecord );
			}
			return damageRecord;
		}

		public DamageRecord addManualDamage( HitController.DamageInfo damageInfo )
		{
			// Manual records are computed and added under LockObj.
			lock ( LockObj )
			{
				DamageRecord damageRecord = addDamageCore( damageInfo, DamageRecord.DamageType.Manual );
				if ( damageRecord != null )
				{
					ManualDamageRecords.Add( damageRecord );
				}
				return damageRecord;
			}
		}

        public void reserveGrapple()
        {
            this.isReservedToGrapple = true;
        }
		
		public void requestDamageSE( HitInfo info )
		{
			// Without the sound container the method returns at once, so the weapon and enemy ID
			// fields below keep their previous values.
			if ( !WwiseContainerApp )
			{
				return;
			}

			// The damaged side's weapon is the right-hand one, falling back to the left-hand one
			// when the right hand holds no weapon.
			WeaponIDOnDamaged = WeaponID.Hand;
			if ( EquipManager )
			{
				WeaponIDOnDamaged = EquipManager.equipWeaponIdRight;
				if ( WeaponIDOnDamaged == WeaponID.Hand )
				{
					WeaponIDOnDamaged = EquipManager.equipWeaponIdLeft;
				}
			}

			AttackerWeaponID = WeaponID.Hand;
            AttackerEnemyID = EnemyID.Em0000;
            if ( info.AttackGameObject != null )
			{
				// The attacker's weapon comes from the attacking object itself or, for a bullet,
				// from the bullet's owning weapon.
				Weapon weapon = info.AttackGameObject.getComponent<Weapon>();
				if ( weapon == null )
				{
					BulletBase bullet = info.AttackGameObject.getComponent<BulletBase>();
					if ( bullet != null )
					{
						weapon = bullet.ownerWeapon;
					}
				}
				if ( weapon != null )
				{
					AttackerWeaponID = weapon.weaponID;

                    GameObject owner = weapon.equipOwner;

                    // The enemy ID is looked up on the weapon's equip owner; it stays Em0000 when
                    // the lookup gives no value.
                    Nullable<EnemyID> result = ObjectManager.getEnemyID( owner );
                    if( result.HasValue == true )
                    {
                        AttackerEnemyID = result.Value;
                    }
                }
				else
                {
                    AttackerWeaponID = WeaponID.Hand;

                    // With no weapon found, the attacking object itself is looked up as the enemy.
                    Nullable<EnemyID> result = ObjectManager.getEnemyID(info.AttackGameObject);
                    if (result.HasValue == true)
                    {
                        AttackerEnemyID = result.Value;
                    }

                }
			}

			uint triggerHash = damageSETriggerHash;
			// A guard with a weapon plays that weapon's guard sound and returns; a bare-handed
			// guard switches to the guard hash instead.
			if ( CharacterStatus != null && CharacterStatus.isGuardSuccess )
			{
				if ( WeaponIDOnDamaged != WeaponID.Hand)
				{
					// WeaponIDOnDamaged differs from Hand only if EquipManager was found above, so
					// EquipManager is set here.
					Weapon right = EquipManager.equipWeaponRight;
					if ( right )
					{
						right.callGuardSE();
						return;
					}
				}
				else
				{
					triggerHash = damageSETriggerHashOnGuard;
				}
			}

			if ( triggerHash != 0 )
			{
				// The sound plays at the hit's damage position on this object.
				WwiseContainerApp.trigger( base.GameObject, triggerHash, info.DamagePosition );
			}
		}
	}
}
