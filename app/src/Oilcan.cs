/*
 * Reacts to hits on an oil drum or exploding crate. Before an explosion, each update adds manual
 * request 0 to the HitController. On a qualifying attack type, it moves the linked FSM to the
 * configured state and sets IsExplosion. A drum then stops or re-arms at once. A crate first
 * spends MessageDispWait seconds noting whether any of its attacks hit the player, then reports
 * that through LucasTrapMessage to listening LucasTrapHitCheck actions.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app;
using app.Collision;


namespace app
{
	public class Oilcan : DoomsUpdater
	{
		public enum OilcanSetType
		{
			Oilcan,		// ドラム缶
			FakeBox		// 爆発木箱
		};

		private class HitSetting
		{
			[Description("当たったときに遷移させるFSMステート名")]
			public string StateName = "";
		}

		[Description("対象のFSMオブジェクトの参照")]
		[DataMember]
		GameObjectRef FsmObject;

		[DataMember]
		List<HitSetting> HitSettings = new List<HitSetting>();

		[Description("タイプをセット（ドラム缶、爆発木箱、など）")]
		[DataMember]
		OilcanSetType OilcanType;

		[Description("一度当たったら以降処理を止める")]
		[DataMember]
		bool IsHitOnce = true;

		HitController HitController;
		via.fsm.Fsm Fsm;
		
		bool IsExplosion;
		float CurrentTime;
		/// <summary>
		/// Seconds a crate waits after exploding before it reports.
		/// </summary>
		float MessageDispWait = 1.0f;
		bool IsHitPlayer;

		protected override void doStart()
		{
			this.gatherComponents();
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			if(this.HitController == null)
			{
				return;
			}

			// The FSM is looked up lazily and retried every update until its object and component
			// exist.
			if(this.Fsm == null)
			{
				if(this.FsmObject.Target == null)
				{
					return;
				}

				this.Fsm = this.FsmObject.Target.getComponent<via.fsm.Fsm>();
				if(this.Fsm == null)
				{
					return;
				}
			}

			if(this.IsExplosion)
			{
				if(OilcanType != OilcanSetType.FakeBox)
				{
					if(this.IsHitOnce)
					{
						// １回当たったら終了
						this.Enabled = false;
						return;
					}
					else
					{
						this.IsExplosion = false;
					}
				}
				else
				{
					// オブジェクトプーリングの都合爆発リクエストを通過するクールタイムを作るために待機
					if(this.HitController.getAttackListCount() != 0)
					{
						for (var i = 0; i < this.HitController.getAttackListCount(); i++)
						{
							var atkUD = this.HitController.getAttackList(i);
							for (var j = 0; j < atkUD.getHitListCount (); j++)
							{
								var hitInfo = atkUD.getHitList(j);

								// プレイヤーに当たった？
								if(hitInfo.DamageGameObject.Tag == "Player")
								{
									this.IsHitPlayer = true;
								}
							}
						}

					}

					this.CurrentTime += via.Application.ElapsedSecond;


					if(this.CurrentTime < this.MessageDispWait)
					{
						return;
					}

					if(LucasTrapMessage.Instance != null)
					{
						LucasTrapMessage.Instance.explostion(this.IsHitPlayer,LucasTrapMessage.TrapType.FakeBox);
					}

					// With IsHitOnce off, the timer and flags reset after the report, so the crate
					// can explode and report again.
					if(this.IsHitOnce)
					{
						// １回当たったら終了
						this.Enabled = false;
						return;
					}
					else
					{
						this.CurrentTime = 0.0f;
						this.IsHitPlayer = false;
						this.IsExplosion = false;
					}
				}

				
			}
			else
			{
				// 攻撃のタイプで爆破するかを定義
				this.HitController.addManualRequest(0);
				if(this.HitController.Damage == null)
				{
					return;
				}

				// 攻撃タイプを見る
				// ドラム缶はショット/吹き飛ばし
				// 爆発木箱はショット/吹っ飛ばし/斬り
				foreach (var hit in this.HitSettings)
				{
					// 破壊後はコンポーネント自体止まるので、特定のステートに遷移している場合は無視
					if(this.Fsm.getCurrentState() == hit.StateName)
					{
						break;
					}

					bool isTargetAttack = false;

					// Drums react to shot and blow attacks; crates also react to slash.
					switch(this.OilcanType)
					{
						case OilcanSetType.Oilcan:
							if(this.HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.TypeShoot)
								|| this.HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.Blow))
							{
								isTargetAttack = true;
							}
							break;
						case OilcanSetType.FakeBox:
							if(this.HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.TypeShoot) 
							|| this.HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.Blow) 
							|| this.HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.TypeSlash))
							{
								isTargetAttack = true;
							}
							break;
						default:
							break;
					}

					if(isTargetAttack)
					{
						this.Fsm.setCurrentState(hit.StateName);
						
						// パーツを外す
						this.HitController.addManualRequest(10);
						this.HitController.addManualRequest(15);
						this.HitController.addManualRequest(16);

						// From the next update, the post-explosion branch runs instead of hit
						// detection.
						this.IsExplosion = true;
						break;
					}
				}
			}
		}

		private void gatherComponents()
		{
			this.HitController = this.GameObject.getComponent<HitController>();
		}
	}
}
