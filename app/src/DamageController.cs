//-----------------------------------------------------------------------
//   DamageController.cs
//   
//-----------------------------------------------------------------------

using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;

namespace app
{
	/// <summary>
	/// ダメージ量管理
	/// </summary>
	[UpdateOrder( -50 )]
	public partial class DamageController : DoomsUpdater
	{
		[DataMember]
		bool IsEnableDebug;

		[DataMember]
		DebugInputValue<float> DebugDamage = new DebugInputValue<float>( 100.0f );
		[DataMember]
		DebugInputValue<float> DebugRecovery = new DebugInputValue<float>( 100.0f );

		/// <summary>
		/// Current and maximum health; every health change in both partials goes through this
		/// object.
		/// </summary>
		[DataMember]
		HealthInfo HealthInfo = new HealthInfo();

		/// <summary>
		/// Number of past damage frames kept in DamageRecordHistory.
		/// </summary>
		static readonly uint HistoryNum = 2;

		/// <summary>
		/// Hit records for the current frame, added by the helper and cleared in doLateUpdate.
		/// </summary>
		List<DamageRecord> DamageRecords = new List<DamageRecord>();
		/// <summary>
		/// Slot 0 holds the newest damage frame; the lists are allocated in doAwake.
		/// </summary>
		List<DamageRecord>[] DamageRecordHistory = new List<DamageRecord>[HistoryNum];
		/// <summary>
		/// Manual records for the current frame, written under LockObj and cleared in doLateUpdate.
		/// </summary>
		List<DamageRecord> ManualDamageRecords = new List<DamageRecord>();
		object LockObj = new object();

		DamageControllerHelper Helper;

		HitController HitController;
		EquipManager EquipManager;

		/// <summary>
		/// These WwiseProperty fields are filled by the SumupDamageHandler in doStart and by
		/// requestDamageSE before a sound is triggered.
		/// </summary>
		[DataMember]
		[Browsable( false )]
		[WwiseProperty]
		protected CharacterDefine.Type CharType;

		[Browsable(false)]
		[DataMember]
		[WwiseProperty]
		WeaponID WeaponIDOnDamaged;

		[Browsable( false )]
		[DataMember]
		[WwiseProperty]
		WeaponID AttackerWeaponID;

		[WwiseProperty]
        [Browsable(false)]
        [DataMember]
        EnemyID AttackerEnemyID;

		[DataMember]
        [WwiseProperty]
        [Browsable(false)]
        HitController.DamageInfo.Type DamageType;

		[Browsable( false )]
		[DataMember]
		[WwiseProperty]
		HitController.DamageInfo.Attribution DamageAttribution;

		[DataMember]
        [WwiseProperty]
        [Browsable(false)]
		HitController.DamageInfo.Scale DamageScale = HitController.DamageInfo.Scale.M;

		WwiseContainerApp WwiseContainerApp;

		ICharacterStatus CharacterStatus;

		/// <summary>
		/// The four trigger hashes are computed once from their event names and are protected, so
		/// derived classes can return them from damageSETriggerHash.
		/// </summary>
		protected static readonly uint PlayerDamageSE_TriggerHash = str.makeHash( "SND_DF_PL_DMG" );
		protected static readonly uint PlayerGuardDamageSE_TriggerHash = str.makeHash( "SND_DF_WP_SE_GUARD" );
		protected static readonly uint EnemyDamageSE_TriggerHash = str.makeHash( "SND_DF_EM_DMG" );
		protected static readonly uint NpcDamageSE_TriggerHash = str.makeHash( "SND_DF_NPC_DMG" );

		protected override void doAwake()
		{
			base.doAwake();

			HitController = GameObject.getComponent<HitController>();

			EquipManager = GameObject.getComponent<EquipManager>();

			WwiseContainerApp = GameObject.getComponent<WwiseContainerApp>();
			
			// The helper component is created only when none is held yet.
			if ( this.Helper == null )
			{
				this.Helper = DamageControllerHelper.create( this );
			}

			// CharType is copied from the character status; without a status it keeps its
			// serialized value.
			CharacterStatus = app.Util.getCharacterStatus<ICharacterStatus>( GameObject );
			if ( CharacterStatus != null )
			{
				CharType = CharacterStatus.charType;
			}

			// The history lists must exist before doUpdate calls Clear and AddRange on them.
			for ( uint i = 0; i < HistoryNum; i++ )
			{
				DamageRecordHistory[i] = new List<DamageRecord>();
			}
		}

		protected override void doStart()
		{
			base.doStart();

			HitController hitController = GameObject.getComponent<HitController>();
			if ( hitController )
			{
				// Runs only for updated sums with a current Damage; scale, type and attribution
				// are each taken from the attack's attribute flags, with the first matching flag
				// winning.
				hitController.SumupDamageHandler +=
				(
					HitController sender,
					HitInfo hitInfo,
					bool updated
				) =>
				{
					if ( !updated )
						return;

					if ( hitController.Damage == null )
						return;

					// SE Ex用ステータス取得
					if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.ScaleS ) )
					{
						DamageScale = HitController.DamageInfo.Scale.S;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.ScaleM ) )
					{
						DamageScale = HitController.DamageInfo.Scale.M;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.ScaleL ) )
					{
						DamageScale = HitController.DamageInfo.Scale.L;
					}
					else
					{
						DamageScale = HitController.DamageInfo.Scale.M;
					}

					if ( hitController.Damage.AttackGameObject != null )
					{
						Weapon weapon = hitController.Damage.AttackGameObject.getComponent<Weapon>();
					}

					// Effect flags are tried in a fixed order, so an attack flagged both FxSlash
					// and FxShoot counts as Slash; with no flag it defaults to Slash.
					if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxSlash ) )
					{
						DamageType = HitController.DamageInfo.Type.Slash;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxStab ) )
					{
						DamageType = HitController.DamageInfo.Type.Stab;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxShoot ) )
					{
						DamageType = HitController.DamageInfo.Type.Shoot;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxStrike ) )
					{
						// A strike is refined by the attacker's components: a CarInGarage makes it
						// Car and an Em3500Shell makes it Wave.
						DamageType = HitController.DamageInfo.Type.Strike;
						GameObject attackObject = hitController.Damage.AttackGameObject;
						if ( attackObject != null )
						{
							if ( attackObject.getComponent<CarInGarage>() != null )
							{
								DamageType = HitController.DamageInfo.Type.Car;
							}
							else if ( attackObject.getComponent<Em3500Shell>() != null )
							{
								DamageType = HitController.DamageInfo.Type.Wave;
							}
						}
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxCatch ) )
					{
						DamageType = HitController.DamageInfo.Type.Catch;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxBite ) )
					{
						DamageType = HitController.DamageInfo.Type.Bite;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.FxExplosion ) )
					{
						DamageType = HitController.DamageInfo.Type.Explosion;
					}
					else
					{
						DamageType = HitController.DamageInfo.Type.Slash;
					}

					// Fire is checked before Acid, so an attack with both counts as Fire.
					if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.AttrFire ) )
					{
						DamageAttribution = HitController.DamageInfo.Attribution.Fire;
					}
					else if ( hitController.Damage.AttackUserData.isAttribute( AttackUserData.Attribute.AttrAcid ) )
					{
						DamageAttribution = HitController.DamageInfo.Attribution.Acid;
					}
					else
					{
						DamageAttribution = HitController.DamageInfo.Attribution.None;
					}
				};
			}
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			// Only one record per frame is handed on: getDamageRecord prefers the latest manual
			// record over the latest hit record.
			if ( this.hasDamage )
			{
				DamageRecord damageRecord = this.getDamageRecord();

				// Health has already been reduced when the record was made, so the hit that takes
				// health to 0 goes to doDie rather than doDamage.
				if ( this.isDead )
				{
					this.doDie( damageRecord );
				}
				else
				{
					this.doDamage( damageRecord );
				}

                this.isReservedToGrapple = false;

				// With HistoryNum 2 the loop runs once and copies slot 0 into slot 1; slot 0 then
				// gets this frame's hit records. Frames without damage leave the history as it
				// was.
				for ( uint i = HistoryNum - 1; i > 0; --i )
				{
					DamageRecordHistory[i].Clear();
					DamageRecordHistory[i].AddRange( DamageRecordHistory[i - 1] );
				}

				// Replaces slot 0 with this frame's records; manual records are never added.
				DamageRecordHistory[0].Clear();
				DamageRecordHistory[0].AddRange( DamageRecords );
			}
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			// Records therefore live for one frame, and hasDamage and getDamageRecord only see
			// damage added since the last late update.
			DamageRecords.Clear();
			ManualDamageRecords.Clear();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
		}

		protected virtual void doDamage( DamageRecord record )
		{
		}

		protected virtual void doDie( DamageRecord record )
		{
		}

		/// <summary>
		/// The base damage is taken unchanged from the info; overrides can scale it before health
		/// is reduced.
		/// </summary>
		protected virtual float calcDamage( HitController.DamageInfo info )
		{
			return info.Damage;
		}

		/// <summary>
		/// Runs after health has been reduced. A QuickDeath hit that is allowed to kill sets health
		/// to 0; after that, any health at or below 0 that may not die is raised to 1.
		/// </summary>
		protected void adjustHealth( HitController.DamageInfo info )
		{
			if ( this.isOneShotKill( info ) && canDie( info ) )
			{
				this.HealthInfo.health = 0;
			}

			// Example: health 30 and damage 50 give -20; with NoDeath set this becomes 1.
			if ( this.HealthInfo.health <= 0.0f && !this.canDie( info ) )
			{
				this.HealthInfo.health = 1.0f;
			}
		}
		private bool canSubHealth()
		{
			return true;
		}
		private bool isOneShotKill( HitController.DamageInfo info )
		{
			if ( info.AttackUserData != null )
			{
				if ( info.AttackUserData.isAttribute( AttackUserData.Attribute.QuickDeath ) )
				{
					return true;
				}
			}
			return false;
		}
		private bool canDamage( HitController.DamageInfo info )
		{
			return this.isEnableDamageByDamageInfo( info );
		}
		/// <summary>
		/// A NoDeath attribute overrides whatever isEnableDieByDamageInfo would allow.
		/// </summary>
		private bool canDie( HitController.DamageInfo info )
		{
			if ( info.AttackUserData != null )
			{
				if ( info.AttackUserData.isAttribute( AttackUserData.Attribute.NoDeath ) )
				{
					return false;
				}
			}
			return this.isEnableDieByDamageInfo( info );
		}

		/// <summary>
		/// ダメージ情報を計算して記録を作る
		/// </summary>
		/// <param name="damageInfo"></param>
		private DamageRecord addDamageCore( HitController.DamageInfo damageInfo, DamageRecord.DamageType damageType )
		{
			if ( damageInfo == null )
			{
				return null;
			}

			// Only health below zero refuses damage; a target at exactly 0 still takes hits.
			if ( this.HealthInfo.health < 0.0f )
			{
				return null;
			}

			if ( this.canDamage( damageInfo ) == false )
			{
				return null;
			}

			// AddedDamage is the health actually lost after adjustHealth, while CalculatedDamage
			// is the raw value; health 30, damage 50 and no death give 50 and 29.
			float oldHealth = this.HealthInfo.health;
			float addDamage = 0.0f;

			float damage = this.calcDamage( damageInfo );
			if ( this.canSubHealth() )
			{
				this.HealthInfo.health -= damage;
			}

			this.adjustHealth( damageInfo );

			addDamage = oldHealth - this.HealthInfo.health;

			var damageRecord = new DamageRecord( this );
			damageRecord.Type = damageType;
			damageRecord.DamageInfo = damageInfo;
			damageRecord.CalculatedDamage = damage;
			damageRecord.AddedDamage = addDamage;
			// Squared distance to the attack owner, or float.MaxValue when there is no owner.
			if ( damageInfo.attackOwner != null )
			{
				damageRecord.DistanceSq = MathEx.distanceSq( damageInfo.attackOwner.Transform.GameObject, this.GameObject );
			}
			else
			{
				damageRecord.DistanceSq = float.MaxValue;
			}

			return damageRecord;
		}

		public class DamageRecord
		{
			public DamageType Type;
			public HitController.DamageInfo DamageInfo;
			public float CalculatedDamage;
			public float AddedDamage;
			public float DistanceSq;

			public DamageController DamageController { get; private set; }

			public DamageRecord( DamageController damageController )
			{
				this.DamageController = damageController;
			}

			public enum DamageType
			{
				Hit,
				Manual,
				Debug,
			}
		}

		/// <summary>
		/// Ordered at -70 against the controller's -50; each update it forwards the HitController's
		/// current Damage, when there is one, to addHitDamage.
		/// </summary>
		[UpdateOrder( -70 )]
		class DamageControllerHelper : DoomsBehavior
		{
			DamageController DamageController;
			
			HitController HitController;

			/// <summary>
			/// Adds the helper as a component on the controller's own game object and links it back
			/// to the controller.
			/// </summary>
			public static DamageControllerHelper create( DamageController damageController )
			{
				GameObject gameObject = damageController.GameObject;
				var helper = gameObject.createComponent<DamageControllerHelper>();
				helper.DamageController = damageController;
				return helper;
			}

			protected override void doAwake()
			{
				base.doAwake();
				HitController = GameObject.getComponent<HitController>();
			}

			public override void update()
			{
				if ( HitController != null && this.DamageController != null )
				{
					HitController.DamageInfo Damage = HitController.Damage;
					if ( Damage != null )
					{
						DamageController.addHitDamage( Damage );
					}
				}
			}
		}
	}
}
