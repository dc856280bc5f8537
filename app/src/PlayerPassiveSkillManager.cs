/*
 * Keeps running totals of the modifiers from every passive skill registered on the player, so
 * readers get one summed value per modifier. registerPassiveSkill adds a skill's values and
 * unregisterPassiveSkill subtracts the same values, both under one lock. The two infinity effects
 * are reference counts that read true while above zero, and their first and last holders start and
 * end the game-wide effect. The serialized skill is registered in doStart, after doAwake has
 * looked up the PlayerDamageController that receives max-health changes. doOnDestroy only drops
 * that reference and doesn't unregister anything.
 */
using System;
using via;
using via.attribute;
using via.behaviortree;
using via.effect;
using via.render;

namespace app
{
	/// <summary>
	/// プレイヤー固有のパッシブスキルマネージャ
	/// </summary>
	public class PlayerPassiveSkillManager : DoomsBehavior
	{
		//==============================================================================
		// variables
		//==============================================================================

		// プレイヤーコンポーネント ------------------------

		// プレイヤーダメージコントローラ
		private PlayerDamageController PlayerDamageController;

		// パッシブスキル ------------------------
		[DisplayName("プレイヤー固有のパッシブスキル")]
		[DataMember]
		private PlayerPassiveSkill PlayerPassiveSkill;

		// 取得中パッシブスキル ------------------------

		// 攻撃力変化量
		private float AttackChangeRate = 0;
		// 近接攻撃力変化量
		private float MeleeAttackChangeRate = 0;
		// 死の淵での攻撃力変化量
		private float DyingAttackChangeRate = 0;
		// 怯み時間倍率
		private float StunChangeRate = 0;
		// 被ダメージ量倍率
		private float DamageChangeRate = 0;
		// 待機での回復速度変化量
		private float IdleAutoRecoverySpeedChangeValue = 0;
		// 被ガードダメージ量カット割合変化量
		private float GuardDamageCutRateChangeValue = 0;
		// 移動速度倍率
		private float MoveSpeedChangeRate = 0;
		// 死の淵での移動速度倍率
		private float DyingMoveSpeedChangeRate = 0;
		// リロード速度倍率
		private float ReloadSpeedChangeRate = 0;
		// 命中による残り時間ボーナス割合変化量
		private float HitTimeBonusChangeRate = 0;
		// 死亡による残り時間ボーナス割合変化量
		private float KillTimeBonusChangeRate = 0;
		// 被ダメージによる残り時間ボーナス割合変化量
		private float DamageTimeBonusChangeRate = 0;
		// 所持弾数無限
		private int BulletStackNumInfinityCount = 0;
		// 薬効時間無限
		private int PsychostimulantEffectInfinityCount = 0;
		/// <summary>
		/// Totals are plain sums that start at zero, so with no skill registered every rate reads
		/// 0. Two skills of +0.1 and +0.2 read 0.3 (up to float rounding).
		/// </summary>
		public float attackChangeRate => AttackChangeRate;
		public float meleeAttackChangeRate => MeleeAttackChangeRate;
		public float dyingAttackChangeRate => DyingAttackChangeRate;
		public float stunChangeRate => StunChangeRate;
		public float damageChangeRate => DamageChangeRate;
		public float idleAutoRecoverySpeedChangeValue => IdleAutoRecoverySpeedChangeValue;
		public float guardDamageCutRateChangeValue => GuardDamageCutRateChangeValue;
		public float moveSpeedChangeRate => MoveSpeedChangeRate;
		public float dyingMoveSpeedChangeRate => DyingMoveSpeedChangeRate;
		public float reloadSpeedChangeRate => ReloadSpeedChangeRate;
		public float hitTimeBonusChangeRate => HitTimeBonusChangeRate;
		public float killTimeBonusChangeRate => KillTimeBonusChangeRate;
		public float damageTimeBonusChangeRate => DamageTimeBonusChangeRate;
		/// <summary>
		/// Counts let several skills grant the same infinity. Register A and B (count 2),
		/// unregister A (count 1), and the flag still reads true.
		/// </summary>
		public bool isBulletStackNumInfinity => 0 < BulletStackNumInfinityCount;
		public bool isPsychostimulantEffectInfinity => 0 < PsychostimulantEffectInfinityCount;

		// ロック用オブジェクト
		private System.Object LockObject = new System.Object();


		//==============================================================================
		// functions
		//==============================================================================

		// DoomsBehavior common ------------------------
		protected override void doAwake()
		{
			//==============================
			// 親クラス処理

			base.doAwake();

			//==============================
			// 自クラス処理

			// コンポーネントの取得
			gatherComponents();
		}
		/// <summary>
		/// Registration happens after doAwake has gathered PlayerDamageController, so the skill's
		/// max-health change can reach it. A null serialized skill is ignored by
		/// registerPassiveSkill.
		/// </summary>
		protected override void doStart()
		{
			//==============================
			// 親クラス処理

			base.doStart();

			//==============================
			// 自クラス処理

			// パッシブスキルの登録
			registerPassiveSkill(PlayerPassiveSkill);
		}
		protected override void doOnDestroy()
		{
			//==============================
			// 親クラス処理

			base.doOnDestroy();

			//==============================
			// 自クラス処理

			// コンポーネントの解放
			releaseComponents();
		}

		// パッシブスキルの登録
		public void registerPassiveSkill(PlayerPassiveSkill skill)
		{
			// A null skill leaves every total unchanged, and unregisterPassiveSkill has the same
			// guard, so the two stay symmetric.
			if (skill == null)
				return;

			// The lock keeps each batch of read-modify-write updates whole when calls overlap. The
			// property getters read without taking it.
			lock(LockObject)
			{
				// 取得中パッシブスキルの更新
				AttackChangeRate += skill.attackChangeRate;
				MeleeAttackChangeRate += skill.meleeAttackChangeRate;
				DyingAttackChangeRate += skill.dyingAttackChangeRate;
				StunChangeRate += skill.stunChangeRate;
				DamageChangeRate += skill.damageChangeRate;
				IdleAutoRecoverySpeedChangeValue += skill.idleAutoRecoverySpeedChangeValue;
				GuardDamageCutRateChangeValue += skill.guardDamageCutRateChangeValue;
				MoveSpeedChangeRate += skill.moveSpeedChangeRate;
				DyingMoveSpeedChangeRate += skill.dyingMoveSpeedChangeRate;
				ReloadSpeedChangeRate += skill.reloadSpeedChangeRate;
				HitTimeBonusChangeRate += skill.hitTimeBonusChangeRate;
				KillTimeBonusChangeRate += skill.killTimeBonusChangeRate;
				DamageTimeBonusChangeRate += skill.damageTimeBonusChangeRate;

				// 所持弾数無限の更新
				if (skill.isBulletStackNumInfinity)
				{
					BulletStackNumInfinityCount++;
				}

				// 薬効時間無限の更新
				if (skill.isPsychostimulantEffectInfinity)
				{
					// Only the registration that moves the count from 0 to 1 calls megusuriStart,
					// and later ones just increment. The check must come before the increment, or
					// the start call would be skipped.
					if (PsychostimulantEffectInfinityCount == 0)
					{
						SingletonBehavior<GameManager>.Instance.megusuriStart(true);
					}

					PsychostimulantEffectInfinityCount++;
				}

				// プレイヤー体力の更新
				if (PlayerDamageController != null)
				{
					// Current health is passed back unchanged, and only the maximum moves by the
					// skill's maxHealthChangeValue. For example, a max of 100 with +20 gives
					// setHealth(health, 120).
					float health = PlayerDamageController.health;
					float maxHealth = PlayerDamageController.maxHealth + skill.maxHealthChangeValue;

					PlayerDamageController.setHealth(health, maxHealth);
				}
			}
		}

		// パッシブスキルの登録解除
		public void unregisterPassiveSkill(PlayerPassiveSkill skill)
		{
			if (skill == null)
				return;

			// The totals stay correct only if each call here matches an earlier registration with
			// the same values, because everything is subtracted without checking.
			lock(LockObject)
			{
				// 取得中パッシブスキルの更新
				AttackChangeRate -= skill.attackChangeRate;
				MeleeAttackChangeRate -= skill.meleeAttackChangeRate;
				DyingAttackChangeRate -= skill.dyingAttackChangeRate;
				StunChangeRate -= skill.stunChangeRate;
				DamageChangeRate -= skill.damageChangeRate;
				IdleAutoRecoverySpeedChangeValue -= skill.idleAutoRecoverySpeedChangeValue;
				GuardDamageCutRateChangeValue -= skill.guardDamageCutRateChangeValue;
				MoveSpeedChangeRate -= skill.moveSpeedChangeRate;
				DyingMoveSpeedChangeRate -= skill.dyingMoveSpeedChangeRate;
				ReloadSpeedChangeRate -= skill.reloadSpeedChangeRate;
				HitTimeBonusChangeRate -= skill.hitTimeBonusChangeRate;
				KillTimeBonusChangeRate -= skill.killTimeBonusChangeRate;
				DamageTimeBonusChangeRate -= skill.damageTimeBonusChangeRate;

				// 所持弾数無限の更新
				if (skill.isBulletStackNumInfinity)
				{
					BulletStackNumInfinityCount--;
				}

				// 薬効時間無限の更新
				if (skill.isPsychostimulantEffectInfinity)
				{
					PsychostimulantEffectInfinityCount--;

					// The end request goes out only when the count returns to zero, that is, when
					// the last skill granting the effect is removed. The decrement must come first
					// for this check to see that zero.
					if (PsychostimulantEffectInfinityCount == 0)
					{
						SingletonBehavior<GameManager>.Instance.megusuriEndRequest();
					}
				}

				// プレイヤー体力の更新
				if (PlayerDamageController != null)
				{
					float health = PlayerDamageController.health;
					// This mirrors registration: subtracting the same maxHealthChangeValue
					// restores the earlier maximum, for example 120 back to 100.
					float maxHealth = PlayerDamageController.maxHealth - skill.maxHealthChangeValue;

					PlayerDamageController.setHealth(health, maxHealth);
				}
			}
		}

		// コンポーネントの取得
		private void gatherComponents()
		{
			// プレイヤーコンポーネント
			PlayerDamageController = GameObject.getComponent<PlayerDamageController>();
		}

		// コンポーネントの解放
		private void releaseComponents()
		{
			// プレイヤーコンポーネント
			PlayerDamageController = null;
		}
	}
}
