/*
 * Drives Em5510's actions and its child spawn points. doAwake registers the Dead, Damage, Generate
 * and Idle actions and turns off gravity. It also sorts every child EnemySpawnInfo into an Em5520
 * list or an Em5400 list. setSpawnInfo copies override settings from an Em5510 option and hands
 * the spawn info to a child map effector. spawn and resume set the break stage kept in MyThink,
 * and suspend saves that stage into the option. Each update advances the break stage as health
 * falls and shows fewer mesh parts per stage. Fire and acid slip effects are picked by that stage.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.behaviortree;

using System.Runtime.CompilerServices;

using static app.Collision.HitController;

namespace app {
	/// <summary>
	/// Em5510のアクションコントローラークラス
	/// </summary>
	[MenuCategoryAttribute("Behavior/Enemy/Em5510/")]
	public class Em5510ActionController : EnemyActionController
	{
		/// <summary>
		/// スポーンするヤツ達
		/// </summary>
		private List<EnemySpawnInfo> Em5520SpawnList = new List<EnemySpawnInfo>();
		/// <summary>
		/// Receives every child spawn info whose alias is not exactly "Em5520".
		/// </summary>
		private List<EnemySpawnInfo> Em5400SpawnList = new List<EnemySpawnInfo>();

		/// <summary>
		/// 残存エフェクト
		/// </summary>
		private CreatedEffectContainer FireFirstEffect = null;
		/// <summary>
		/// The First containers serve break stages None and FirstBreak, and the Second ones serve
		/// SecondBreak. Each is kept so that a still-emitting effect is not requested again and can
		/// be finished later.
		/// </summary>
		private CreatedEffectContainer FireSecondEffect = null;
		private CreatedEffectContainer AcidFirstEffect = null;
		private CreatedEffectContainer AcidSecondEffect = null;
		/// <summary>
		/// Requested in recoveryAll, and finished in suspend and in requestDeadAction.
		/// </summary>
		private CreatedEffectContainer ResidentEffect = null;

		/// <summary>
		/// 思考への参照
		/// </summary>
		private Em5510Think MyThink = null;
		
		/// <summary>
		/// Locker用オブジェクト
		/// </summary>
		private object LockObject = new object();

		/// <summary>
		/// Em5520に思考を上書きさせるかどうかのフラグ
		/// </summary>
		private bool IsEm5520Override = false;

		/// <summary>
		/// Em5520に思考を上書きさせるハンドラ名前
		/// </summary>
		private string Em5520OverrideDirectiveHolderAlias = "";

		/// <summary>
		/// Em5400に思考を上書きさせるかどうかのフラグ
		/// </summary>
		private bool IsEm5400Override = false;

		/// <summary>
		/// Em5400に思考を上書きさせるハンドラ名前
		/// </summary>
		private string Em5400OverrideDirectiveHolderAlias = "";

		/// <summary>
		/// 生成されているEnemy数
		/// </summary>
		private int GenerateNum;

		/// <summary>
		/// Idle状態かどうか
		/// </summary>
		public bool IsIdle {
			get {
				// The container is keyed by action ID: 0 is Em5510.Action.ActionNo.Idle.
				return MyCommandActionContainer.isActive( 0 );
			}
		}

		/// <summary>
		/// ダメージ受け付けない状態
		/// </summary>
		public override bool isForbidDamageReaction
		{
			get
			{
				// Always false, so damage reactions are never forbidden for this enemy.
				return false;
			}
		}

		/// <summary>
		/// スポーン出来ない状態にしているかどうか
		/// </summary>
		public bool IsGenerateForbid { get; set; }

		/// <summary>
		/// 火炎状態かどうか
		/// </summary>
		public bool IsFireSlip { get; set; }

		/// <summary>
		/// 酸状態かどうか
		/// </summary>
		public bool IsAcidSlip { get; set; }

		/// <summary>
		/// Em5520に優先させるかどうかのフラグ
		/// </summary>
		public bool isEm5520Override
		{
			get
			{
				return IsEm5520Override;
			}
		}

		/// <summary>
		/// Em5520に思考を上書きさせるハンドラ名前
		/// </summary>
		public string em5520OverrideDirectiveHolderAlias
		{
			get
			{
				return Em5520OverrideDirectiveHolderAlias;
			}
		}

		/// <summary>
		/// Em5400に思考を上書きさせるかどうかのフラグ
		/// </summary>
		public bool isEm5400Override
		{
			get
			{
				return IsEm5400Override;
			}
		}

		/// <summary>
		/// Em5400に思考を上書きさせるハンドラ名前
		/// </summary>
		public string em5400OverrideDirectiveHolderAlias
		{
			get
			{
				return Em5400OverrideDirectiveHolderAlias;
			}
		}

		/// <summary>
		/// 生成されているEnemy数
		/// </summary>
		public int generateNum { get { return GenerateNum; } set { GenerateNum = value; } }

		/**
		 * 初期化
		 */
		protected override void doAwake()
		{
			// 親クラスの呼び出し
			base.doAwake();

			// 行動クラス登録
			MyCommandActionContainer.add<Em5510.Action.Dead>();
			MyCommandActionContainer.add<Em5510.Action.Damage>();
			MyCommandActionContainer.add<Em5510.Action.Generate>();
			MyCommandActionContainer.add<Em5510.Action.Idle>();

			// 重力を受けない
			movementController.IsUseGravity = false;

			// Supplies the break stage and battle directive that most methods below read.
			MyThink = GameObject.getComponent<Em5510Think>();

			// Spawn情報取得
			List<EnemySpawnInfo> list = new List<EnemySpawnInfo>();
			// Children are gathered once here, and the two lists are not rebuilt afterwards.
			Util.getComponentsInChildren(GameObject, list);
			foreach(EnemySpawnInfo info in list)
			{
				// Only the exact alias "Em5520" goes to the Em5520 list. Any other alias,
				// including an unknown one, is treated as Em5400.
				switch (info.UnitAlias)
				{
					case "Em5520":
						Em5520SpawnList.Add(info);
						break;
					default:
						Em5400SpawnList.Add(info);
						break;
				}
			}
		}

		/**
		 * 開始
		 */
		protected override void doStart()
		{
			// 親クラスの呼び出し
			base.doStart();
		}

		/**
		 * 更新
		 */
		protected override void doUpdate()
		{
			// 親クラスの呼び出し
			base.doUpdate();

			// 破壊状態更新
			updateBreak();

			// パーツの有効化
			updatePartsEnable();
		}

		/**
		 * 完全復帰
		 */
		public override void recoveryAll()
		{
			// 親クラスの呼び出し
			base.recoveryAll();

			lock (LockObject)
			{
				// WWISE
				wwiseContainerApp.trigger(2376254806);	// WWISEContainer::Couter_EnemyGen_enm5500_loop_Play

				// エフェクト
				var id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.Resident);
				// The container is stored so that suspend and requestDeadAction can finish it
				// later.
				ResidentEffect = objectEffectManager.requestEffect(id);

				// ダメージスキップ用情報初期化
				hitController.clrRequestSkipId();
			}
		}

		/**
		 * 一時停止して良いかどうか
		 * 一度一時停止したらCompleteSuspendまで必ず呼ばれることを保証する
		 */
		public override bool suspend(EnemySpawnInfoOptionBase option)
		{
			// The as-cast yields null for other option types, and the check below then skips
			// saving the break stage.
			EnemySpawnInfoOptionEm5510 em5510Option = option as EnemySpawnInfoOptionEm5510;
			
			lock (LockObject)
			{
				ResidentEffect.finishAll();

				// WWISE
				wwiseContainerApp.trigger(1847063466);	// WWISEContainer::Counter_EnemyGen_enm5500_loop_Stop

				if (em5510Option)
				{
					// Saves the current break stage into the option so that resume can restore it.
					em5510Option.breakState = MyThink.currentBreakState;
				}

				// 死亡していたら死亡完了
				if (enemyStatus.IsDead)
				{
					// An enemy that is already dead completes its death here, without waiting for
					// the dead motion.
					finishDead(false, false);
				}
			}

			return base.suspend(option);
		}

		/**
		 * 一時停止開始
		 * ※出来るだけ早くtrue返さないと他のモノがスポーンしてしまう
		 * ※※汎用の遺体はtrueしか返さんので注意
		 */
		public override bool beginSuspend(EnemySpawnInfoOptionBase option, via.GameObject targetPoint)
		{
			lock (LockObject)
			{
				// Spawning stays forbidden from the start of suspension until isCompletedSuspend
				// clears the flag.
				IsGenerateForbid = true;
			}

			return base.beginSuspend(option, targetPoint);
		}

		/**
		 * 一時停止完了
		 */
		public override bool isCompletedSuspend(EnemySpawnInfoOptionBase option)
		{
			lock (LockObject)
			{
				// Cleared on every call, before the base result is known.
				IsGenerateForbid = false;
			}

			return base.isCompletedSuspend(option);
		}

		/**
		 * 再開
		 */
		public override bool resume(EnemySpawnInfoOptionBase option, EnemyResumePoint resumePoint)
		{
			EnemySpawnInfoOptionEm5510 em5510Option = option as EnemySpawnInfoOptionEm5510;

			lock (LockObject)
			{
				// Restores the break stage saved in suspend, when the option is Em5510's own.
				if (em5510Option)
				{
					MyThink.currentBreakState = em5510Option.breakState;
				}
			}
			
			return base.resume(option, resumePoint);
		}

		/**
		 * スポーン直後呼び出し
		 * ※各クラスのStartの方が先に呼ばれる
		 */
		public override void spawn(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
		{
			// 親クラスの呼び出し
			base.spawn(info, option);

			lock (LockObject)
			{
				EnemySpawnInfoOptionEm5510 em5510Option = option as EnemySpawnInfoOptionEm5510;
				if (em5510Option)
				{
					// At full health (normalized 1.0 or more) the break stage resets to None. At
					// 0.6 health the saved stage from the option is kept instead.
					if (enemyDamageController.normalizedHealth >= 1.0f)
					{
						MyThink.currentBreakState = Em5510Think.BreakState.None;
					}
					else
					{
						MyThink.currentBreakState = em5510Option.breakState;
					}
				}

				// Em5520の向きをリセット
				Em5520SpawnList.ForEach((EnemySpawnInfo spawnInfo) =>
				{
					// Resets the rotation of each Em5520 spawn point's GameObject to identity.
					spawnInfo.GameObject.Transform.Rotation = Quaternion.Identity;
				});
			}
		}

		/**
		 * スポーン情報設定
		 */
		public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
		{
			// 親クラスの呼び出し
			base.setSpawnInfo(info, option);

			lock (LockObject)
			{
				EnemySpawnInfoOptionEm5510 em5510Option = option as EnemySpawnInfoOptionEm5510;
				if (em5510Option)
				{
					IsEm5520Override = em5510Option.IsEm5520Override;
					Em5520OverrideDirectiveHolderAlias = em5510Option.Em5520OverrideDirectiveHolderAlias;
					IsEm5400Override = em5510Option.IsEm5400Override;
					Em5400OverrideDirectiveHolderAlias = em5510Option.Em5400OverrideDirectiveHolderAlias;
				}
				else
				{
					// An option that is not Em5510's own turns both overrides off and empties
					// their aliases.
					IsEm5520Override = false;
					Em5520OverrideDirectiveHolderAlias = "";
					IsEm5400Override = false;
					Em5400OverrideDirectiveHolderAlias = "";
				}

				// The generated count restarts at 0 on each spawn info set.
				generateNum = 0;

				// setEnemySpawnInfo moves the effector's spawn, kill, dead and suspend handlers
				// from any earlier info over to this one.
				AI.Em5510AIMapEffectorController effectController = Util.getComponentInChildren<AI.Em5510AIMapEffectorController>(info.GameObject);
				if (effectController != null)
				{
					effectController.setEnemySpawnInfo(info);
				}
			}
		}

		/**
		 * ジェネレーター経由で指令受信
		 */
		protected override void setOperationFromGenerator(EnemyGenerator.Operation operation)
		{
			// 親クラスの呼び出し
			base.setOperationFromGenerator(operation);

			// Only the Dead operation gets extra handling. All other operations go only to the
			// base class.
			switch (operation)
			{
				// 死亡指令
				case EnemyGenerator.Operation.Dead:
					// 体力を０に
					enemyDamageController.setHealth(0, -1);

					// 死亡アクションリクエスト
					requestDeadAction();

					break;
			}
		}

		/**
		 * ダメージアクションリクエスト
		 */
		protected override void requestDamageAction(ResistResultSet resultSet)
		{
			// 親クラスの呼び出し
			base.requestDamageAction(resultSet);

			// アクション作成
			var action = new ActionCode(1);

			// リクエスト
			myCommandActionController.requestCommandAction(action);
		}

		/**
		 * スリップ火炎開始
		 */
		protected override void onSlipFireStart(DamageInfo damageInfo)
		{
			// 親クラスの呼び出し
			base.onSlipFireStart(damageInfo);

			// 被攻撃中
			IsFireSlip = true;

			EffectID effectID = null;
			// None and FirstBreak share the first fire variant, and SecondBreak uses the second.
			switch (MyThink.currentBreakState)
			{
				case Em5510Think.BreakState.None:
				case Em5510Think.BreakState.FirstBreak:
					// A first-stage fire effect that is still emitting is left running, so
					// repeated starts do not stack copies.
					if (FireFirstEffect != null &&
						!FireFirstEffect.isFinishedEmitting)
					{
						break;
					}

					effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireSlip_00);
					FireFirstEffect = objectEffectManager.requestEffect(effectID);
					break;

				case Em5510Think.BreakState.SecondBreak:
					if (FireSecondEffect != null &&
						!FireSecondEffect.isFinishedEmitting)
					{
						break;
					}

					effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireSlip_01);
					FireSecondEffect = objectEffectManager.requestEffect(effectID);
					break;

			}
		}

		/**
		 * スリップ火炎終了
		 */
		protected override void onSlipFireEnd()
		{
			// 親クラスの呼び出し
			base.onSlipFireEnd();

			// 被攻撃終了
			IsFireSlip = false;

			// 火炎エフェクト終了
			fireEffectEnd();
		}

		/**
		 * スリップ酸開始
		 */
		protected override void onSlipAcidStart(DamageInfo damageInfo)
		{
			// 親クラスの呼び出し
			base.onSlipAcidStart(damageInfo);

			// 被攻撃中
			IsAcidSlip = true;

			EffectID effectID = null;
			switch (MyThink.currentBreakState)
			{
				case Em5510Think.BreakState.None:
				case Em5510Think.BreakState.FirstBreak:
					// Same rule as fire: a running acid effect is not requested again.
					if (AcidFirstEffect != null &&
						!AcidFirstEffect.isFinishedEmitting)
					{
						break;
					}

					effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.AcidSlip_00);
					AcidFirstEffect = objectEffectManager.requestEffect(effectID);
					break;

				case Em5510Think.BreakState.SecondBreak:
					if (AcidSecondEffect != null &&
						!AcidSecondEffect.isFinishedEmitting)
					{
						break;
					}

					effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.AcidSlip_01);
					AcidSecondEffect = objectEffectManager.requestEffect(effectID);
					break;
			}
		}

		/**
		 * スリップ酸終了
		 */
		protected override void onSlipAcidEnd()
		{
			// 親クラスの呼び出し
			base.onSlipAcidEnd();

			// 被攻撃終了
			IsAcidSlip = false;

			// 酸エフェクト終了
			acidEffectEnd();
		}

		/// <summary>
		/// 死亡リクエスト
		/// </summary>
		protected override void requestDeadAction()
		{
			// 親クラスの呼び出し
			base.requestDeadAction();

			// 残留エフェクト終了
			if (ResidentEffect != null)
			{
				// The resident effect is finished on death as well as on suspend.
				ResidentEffect.finishAll();
			}

			// 火炎エフェクト
			if(IsFireSlip)
			{
				// 爆発
				var effectId = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireBreak);
				// The explosion plays only when the enemy dies while burning. Fire effects are
				// then killed, while acid effects below only go through finishAll.
				objectEffectManager.requestEffect(effectId);

				// 火炎エフェクト終了
				if (FireFirstEffect != null)
				{
					FireFirstEffect.killAll();
				}

				if (FireSecondEffect != null)
				{
					FireSecondEffect.killAll();
				}
			}

			// リセット
			IsFireSlip = false;
			// The flags are reset after the fire check, because that check reads IsFireSlip.
			IsAcidSlip = false;

			// 酸エフェクト終了
			acidEffectEnd();

			// WWISE
			wwiseContainerApp.trigger(1847063466); // WWISEContainer::Counter_EnemyGen_enm5500_loop_Stop

			// 戦いが終了した
			sendBattleEnded();
		}

		/**
		 * Em5400が中に入っているEm5510を破壊したら呼ぶ処理
		 */
		public void reqestEm5400SpawnEffect()
		{
			// 現在の状態で取得するエフェクトを変更
			if (MyThink)
			{
				// The bug-appear effect variant follows the break stage. When MyThink is missing,
				// nothing is requested.
				EffectID effectID = null;
				switch (MyThink.currentBreakState)
				{
					case Em5510Think.BreakState.None:
						effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.BugGenerate_00);
						break;

					case Em5510Think.BreakState.FirstBreak:
						effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.BugGenerate_01);
						break;

					case Em5510Think.BreakState.SecondBreak:
						effectID = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.BugGenerate_02);
						break;
				}

				// 虫が現れるエフェクト
				objectEffectManager.requestEffect(effectID);
			}
		}

		/**
		 * 使える生成情報取得
		 */
		public EnemySpawnInfo getEnemySpownInfo(Em5510.Action.Generate.Type type)
		{
			// Types other than Em5400 and Em5520 get null.
			switch (type)
			{
				case Em5510.Action.Generate.Type.Em5400:
					return getUseSpawn(Em5400SpawnList);
				case Em5510.Action.Generate.Type.Em5520:
					return getUseSpawn(Em5520SpawnList);

			}

			return null;
		}

		/**
		 * 使える生成情報取得
		 */
		public EnemySpawnInfo getUseSpawn(List<EnemySpawnInfo> list)
		{
			// Returns the first entry, in child discovery order, that has no live instance.
			// Returns null when every entry is occupied or the list is empty.
			foreach (EnemySpawnInfo info in list)
			{
				if (info.EnemyInstance == null)
				{
					return info;
				}
			}

			return null;
		}

		/**
		 * 生成情報チェック(インスタンスが存在する生成情報の数を取得)
		 */
		public int checkUseSpawnInfoNum(Em5510.Action.Generate.Type type)
		{
			switch (type)
			{
				case Em5510.Action.Generate.Type.Em5400:
					// Counts occupied entries: three entries with two live instances returns 2.
					return Em5400SpawnList.FindAll((EnemySpawnInfo info) => { return info.EnemyInstance != null; }).Count;
				case Em5510.Action.Generate.Type.Em5520:
					return Em5520SpawnList.FindAll((EnemySpawnInfo info) => { return info.EnemyInstance != null; }).Count;
			}

			return 0;
		}

		/**
		 * 自壊して自分たちも一時停止
		 */
		public void selfSuspendBugs()
		{
			// Em5400一時停止
			Em5400SpawnList.ForEach((EnemySpawnInfo info) => 
			{
				// The manager is checked for each entry. Without a manager, nothing is suspended.
				if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
				{
					SingletonBehavior<EnemyGeneratorManager>.Instance.requestSuspend(info);
				}
			});

			// Em5520一時停止
			Em5520SpawnList.ForEach((EnemySpawnInfo info) =>
			{
				if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
				{
					SingletonBehavior<EnemyGeneratorManager>.Instance.requestSuspend(info);
				}
			});

		}

		/**
		 * 火炎エフェクト終了
		 */
		private void fireEffectEnd()
		{
			if (FireFirstEffect != null)
			{
				FireFirstEffect.finishAll();
			}

			if (FireSecondEffect != null)
			{
				FireSecondEffect.finishAll();
			}
		}

		/**
		 * 酸エフェクト終了
		 */
		private void acidEffectEnd()
		{
			if (AcidFirstEffect != null)
			{
				AcidFirstEffect.finishAll();
			}

			if (AcidSecondEffect != null)
			{
				AcidSecondEffect.finishAll();
			}
		}


		/// <summary>
		/// 破壊状態更新
		/// </summary>
		private void updateBreak()
		{
			// 死んだら終了
			if (enemyStatus.IsDead)
			{
				return;
			}

			// The directive supplies the health-rate thresholds for both break stages.
			Em5510UserData userData = MyThink.currentBattleDirective;

			switch (MyThink.currentBreakState)
			{
				// The stage moves at most one step per update. With FirstBreakHealthRate 0.7, a
				// hit taking health from 0.8 to 0.3 reaches FirstBreak on this update. The next
				// update then tests SecondBreakHealthRate and may reach SecondBreak.
				case Em5510Think.BreakState.None:
					// 第一破壊になる条件を満たしているかどうか
					if (userData.MyBreakParam.FirstBreakHealthRate > enemyDamageController.normalizedHealth)
					{
						// WWISE
						wwiseContainerApp.trigger(3740465712);	// WWISEContainer::Enemy_enm5500_Department_Play

						// 破壊状態突入
						MyThink.currentBreakState = Em5510Think.BreakState.FirstBreak;

						// エフェクト
						EffectID id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.Break_00);

						// 爆発
						objectEffectManager.requestEffect(id);

						// 燃えていたら鎮火（TPPから放り出される）
						if (IsFireSlip)
						{
							id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireBreak);
							objectEffectManager.requestEffect(id);
						}
					}
					break;

				case Em5510Think.BreakState.FirstBreak:
					// 第ニ破壊になる条件を満たしているかどうか
					if (userData.MyBreakParam.SecondBreakHealthRate > enemyDamageController.normalizedHealth)
					{
						// WWISE
						wwiseContainerApp.trigger(3740465712);	// WWISEContainer::Enemy_enm5500_Department_Play

						// 破壊状態突入
						MyThink.currentBreakState = Em5510Think.BreakState.SecondBreak;

						// エフェクト
						EffectID id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.Break_01);
						objectEffectManager.requestEffect(id);

						// 燃えていたら鎮火（TPPから放り出される）
						if (IsFireSlip)
						{
							id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireBreak);
							objectEffectManager.requestEffect(id);

							// 幹部火炎を鎮火させる
							FireFirstEffect.killAll();

							// 燃えを再セット
							if (FireSecondEffect != null)
							{
								FireSecondEffect.killAll();
							}

							// The burning effect is swapped to the second-stage variant so that it
							// matches the new stage.
							id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.FireSlip_01);
							FireSecondEffect = objectEffectManager.requestEffect(id);
						}

						// 酸い場合も同様
						if (IsAcidSlip)
						{
							// 初段酸を鎮酸
							AcidFirstEffect.finishAll();

							// 酸を再設定
							if (AcidSecondEffect != null)
							{
								AcidSecondEffect.finishAll();
							}

							// The acid effect is swapped to its second-stage variant in the same
							// way.
							id = Em5510Effect.IDHolder.getID(Em5510Effect.IDAlias.AcidSlip_01);
							AcidSecondEffect = objectEffectManager.requestEffect(id);
						}
					}
					break;
			}
		}

		/// <summary>
		/// パーツの有効化
		/// </summary>
		private void updatePartsEnable()
		{
			if (MyThink)
			{
				if (enemyStatus.IsDead)
				{
					// A dead enemy hides all three mesh parts, whatever its break stage.
					myMesh.PartsEnable[0] = false;
					myMesh.PartsEnable[1] = false;
					myMesh.PartsEnable[2] = false;
					return;
				}

				switch (MyThink.currentBreakState)
				{
					case Em5510Think.BreakState.None:
						// Each stage hides one more part: None shows parts 0 to 2, FirstBreak
						// hides part 0, and SecondBreak shows only part 2.
						myMesh.PartsEnable[0] = true;
						myMesh.PartsEnable[1] = true;
						myMesh.PartsEnable[2] = true;
						break;

					case Em5510Think.BreakState.FirstBreak:
						myMesh.PartsEnable[0] = false;
						myMesh.PartsEnable[1] = true;
						myMesh.PartsEnable[2] = true;
						break;

					case Em5510Think.BreakState.SecondBreak:
						myMesh.PartsEnable[0] = false;
						myMesh.PartsEnable[1] = false;
						myMesh.PartsEnable[2] = true;
						break;
				}
			}
		}


	}
}
