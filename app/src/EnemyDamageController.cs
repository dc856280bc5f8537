/*
 * Enemy-side damage handling on top of DamageController. At start it hooks HitController so raw
 * hit damage is scaled by the attacking player's passive rate for the weapon kind, and each hit
 * adds its stun to a per-body-part tally. When damage is applied, the tally minus the part just
 * hit goes to the EnemyActionController with the hit, and LateUpdate empties it so it spans one
 * frame. calcDamage then scales damage by difficulty and enemy skills and caps some hits below
 * lethal.
 */
using System;
using System.Collections.Generic;
using via;
using via.physics;
using app.Collision;
using app;

using DamageInfo = app.Collision.HitController.DamageInfo;
using AttackUserData = app.Collision.AttackUserData;

namespace app
{
	//! @brief Enemyのダメージ系コントローラ
	public class EnemyDamageController : DamageController
	{
		//========================================================================
		//! @brief 数値操作
		//========================================================================
		#region - Property
		//! @brief 死亡判定
		public override bool isEnableDie
		{
			get
			{
				// There is no null check here, so an EnemyActionController must have been found in
				// doAwake before this is read.
				return !enemyActionController.isForbidDamageReaction;
			}
		}

		/** @brief CommandActionController */
		protected CommandActionController MyCommandActionController { get; private set; }

		//! @brief EnemyActionController
		protected EnemyActionController enemyActionController { get; private set; }
		#endregion
		
		//! @brief デフォルトのHP値を取得
		public float defaultMaxHealth { get; private set; }


		//! @brief ダメージサウンドのトリガーハッシュ値
		protected override uint damageSETriggerHash { get { return DamageController.EnemyDamageSE_TriggerHash; } }

		protected Dictionary<PartsType, float> stunPartsByDamage { get { return StunPartsByDamage; } }
		private Dictionary<PartsType, float> StunPartsByDamage = new Dictionary<PartsType, float>(); 					//!< ダメージの種類別に、スタン値を記録しておく

		//! @brief HitController
		private HitController HitController;

		//========================================================================
		//
		//! @brief 初期化
		//
		//========================================================================
		#region - Initialize
		protected override void doAwake()
		{
			base.doAwake();

			// Records maxHealth as it stands right after the base awake, so the starting value
			// stays readable later.
			defaultMaxHealth			= maxHealth;

			CharType					= CharacterDefine.Type.Enemy;
			MyCommandActionController	= GameObject.getComponent<CommandActionController>();
			
			enemyActionController		= GameObject.getComponent<EnemyActionController>();
	        HitController               = GameObject.getComponent<HitController>();

	    }
	    #endregion

	    //========================================================================
	    //
	    //! @brief 更新
	    //
	    //========================================================================
	    #region - Update
	    /** @brief 開始処理 */
	    protected override void doStart()
		{
			base.doStart();

			if (HitController != null) {
				// Hooked in doStart; without a HitController neither the weapon rates nor the stun
				// tally are applied.
				HitController.CalcDamageValueHandler	+= this.calcDamageValue;
				HitController.SumupDamageHandler		+= this.sumupDamage;
			}
		}

		/** @brief ダメージ処理 */
		protected override void doDamage(DamageRecord record)
		{
			base.doDamage(record);

			if (enemyActionController != null) {
				// The part that took this hit is removed before the tally is handed on, so the
				// action controller gets only stun collected on other parts.
				if (stunPartsByDamage.ContainsKey(record.DamageInfo.Parts) == true) {
					stunPartsByDamage.Remove(record.DamageInfo.Parts);
				}
				enemyActionController.giveDamage(record.DamageInfo, stunPartsByDamage);
			}
		}

		/** @brief 死亡処理 */
		protected override void doDie(DamageRecord record)
		{
			base.doDie(record);

			if (enemyActionController != null) {
				enemyActionController.giveDie(record.DamageInfo);
			}
		}

		//! @brief ダメージ量が確定した瞬間の処理
		protected virtual float adjustDamage(DamageInfo info, float value)
		{
			return value;
		}

		//! @brief ダメージ量を決める
		protected override float calcDamage(DamageInfo info)
		{
			// Order is adjustDamage, difficulty, then skill; e.g. base 100, AttackRate 1.2 and
			// skill rate 0.5 give 60, and with health 40 and reactions forbidden the cap below
			// makes it 39.
			float value = base.calcDamage(info);

			value = adjustDamage(info, value);

			//--- 難易度によってダメージ量に補正
			value *= SingletonBehavior<BattleRankManager>.Instance.rankParameter.AttackRate;

			if (enemyActionController != null) {
				//--- Enemy側のスキルによるダメージ量補正
				value *= enemyActionController.calcDamageRate(info);

				//--- ダメージをキャンセルしない場合はHPを越えないように補正する
				if (enemyActionController.isForbidDamageReaction && health <= value) {
					value = health - 1;
				}
			}

			//--- 演出によるダメージはHPを越えないように補正する
			if (ObjectManager.getEnemyID(info.attackOwner) != null && health <= value) {
				value = health - 1;
			}

			return value;
		}

		//! @brief ダメージ量を計算
		private float calcDamageValue(HitInfo info)
		{
			//--- ダメージ量
			float value = info.AttackUserData.Damage;

			//--- ダメージ量操作
			GameObject player		= HitController.getAttackOwner(info.AttackGameObject);
			var playerStatus		= Util.getCharacterStatus<IPlayerStatus>(player);

			if (playerStatus != null) {
				// Weapon kind is resolved in order: a Weapon component gives its own category,
				// else a bullet counts as Gun, else everything, bombs included, stays Others.
				var weaponCategory = WeaponCategory.Others;
				//---武器種別
				Weapon weapon = info.AttackGameObject.getComponent<Weapon>();
				if (weapon != null) {
					weaponCategory = weapon.weaponCategory;
				}
				else 
				{
					var bullet = info.AttackGameObject.getComponent<BulletBase>();	//弾の場合もある
					if (bullet != null) {
							weaponCategory = WeaponCategory.Gun;
					}
					else 
					{
						var bomb = info.AttackGameObject.getComponent<Bomb>();	//ボンの場合もある
						if (bomb != null) {
							weaponCategory = WeaponCategory.Others;
						}
					}
				}
				// E.g. damage 50 from a bullet with passiveGunAttackRate 1.5 becomes 75; if the
				// attack owner has no IPlayerStatus the raw damage is returned unscaled.
				switch(weaponCategory)
				{
					case WeaponCategory.Melee :
						value *= playerStatus.passiveMeleeAttackRate;
						break;
					case WeaponCategory.Gun :
						value *= playerStatus.passiveGunAttackRate;
						break;
					case WeaponCategory.Others :
						value *= playerStatus.passiveOtherAttackRate;
						break;
				}
			}
			return value;
		}

		//! @brief 全ダメージ情報を総合する
		private void sumupDamage(HitController unusedhitController, HitInfo hitInfo, bool maxUpdated)
		{
			//--- ダメージ判定を保持していない場合は無視
			if (HitController.Damage == null) {
				return;
			}

			//--- ダメージ判定
			Collider myHit = (hitInfo.DamageCollidable as Collider);
			// Only hits on a Collider carrying ShapeUserData are tallied, because the body part is
			// read from that data.
			if (myHit == null) {
				return;
			}

			//--- 部位情報を所持していない場合は無視
			ShapeUserData userData = myHit.UserData as ShapeUserData;
			if (userData == null) {
				return;
			}

			//--- スタン値を保持する
			if (stunPartsByDamage.ContainsKey(userData.Parts) == false) {
				// Seeds a missing part with 0 so the add works; e.g. two hits with stun 10 and 5
				// on one part in a frame leave 15.
				stunPartsByDamage.Add(userData.Parts, 0);
			}
			stunPartsByDamage[userData.Parts] += hitInfo.AttackUserData.Stun;
		}

		//! LateUpdate
		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			// Emptied after each frame's updates, so stun only accumulates from one LateUpdate to
			// the next.
			stunPartsByDamage.Clear();
		}
		#endregion
	}
}
